/*
 * Mail record whose MailID is never generated by the database, so callers set it. IsRead and
 * EmailDate are nullable, so a message may have neither value.
 */
using System;

namespace CloudForensics.Model
{
    public partial class MailBox
    {
        public int MailID { get; set; }
        public string EmailFrom { get; set; }
        public string EmailTo { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        
        public string Attachment { get; set; }
        public bool? IsRead { get; set; }
        public DateTime? EmailDate { get; set; }
    }
}
