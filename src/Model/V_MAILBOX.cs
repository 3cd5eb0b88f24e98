/*
 * Inbox list row with sender, subject, date and read flag; the date and the flag may be null.
 */
using System;

namespace CloudForensics.Model
{
    public partial class V_MAILBOX
    {
        public int MailID { get; set; }
        public string EmailFrom { get; set; }
        public string Subject { get; set; }
        public DateTime? EmailDate { get; set; }
        public bool? IsRead { get; set; }
    }
}
