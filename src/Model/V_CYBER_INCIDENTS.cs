/*
 * Flat incident row that combines the incident details with the linked VM serial, the host system
 * name and the user ID.
 */
using System;

namespace CloudForensics.Model
{
    public partial class V_CYBER_INCIDENTS
    {
        public int IncidentID { get; set; }
        /// <summary>
        /// Detect, start and end times are plain strings; only ReportTime is typed as a date, and
        /// it may be null.
        /// </summary>
        public string DetectTime { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public DateTime? ReportTime { get; set; }
        public string Description { get; set; }
        public string Assessment { get; set; }
        public string AttackType { get; set; }
        public string AttackPatternsVectors { get; set; }
        public string PatchesAndFixes { get; set; }
        public string Frequency { get; set; }
        public string Actor { get; set; }
        public string Indticator { get; set; }
        public string vulnerability { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// The VM, host and user links are nullable, so an incident may lack any of them.
        /// </summary>
        public int? fk_vm { get; set; }
        public string VMSerial { get; set; }
        public int? FK_HOST { get; set; }
        public string SYSTEM { get; set; }
        public int? USER_ID { get; set; }
    }
}
