/*
 * Event entry (source, category, entry type, event id, replacement strings and times) attached to
 * an activity log through fk_log_id. Its own key, LOG_ID, is separate from that link, and both
 * times are nullable.
 */
using System;

namespace CloudForensics.Model
{
    public partial class USERS_MACHINES
    {
        public int LOG_ID { get; set; }
        public string MachineName { get; set; }
        public string Site { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
        public string Category { get; set; }
        public string EntryType { get; set; }
        public string EventID { get; set; }
        public string ReplacementStrings { get; set; }
        public DateTime? TimeGenerated { get; set; }
        public DateTime? TimeWritten { get; set; }
        public int? fk_log_id { get; set; }

        public virtual ACTIVITY_LOG ACTIVITY_LOG { get; set; }
    }
}
