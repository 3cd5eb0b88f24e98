/*
 * One command output row, optionally linked by nullable keys to its activity log entry, machine
 * and forensic command, each also exposed as a navigation property.
 */
namespace CloudForensics.Model
{
    public partial class VM_RESULTS
    {
        public int RESULT_ID { get; set; }
        public string RESULT { get; set; }
        public int? fk_log_id { get; set; }
        public int? fk_vm { get; set; }
        public int? fk_command { get; set; }

        public virtual ACTIVITY_LOG ACTIVITY_LOG { get; set; }
        public virtual MACHINE MACHINE { get; set; }
        public virtual ForensicCommand ForensicCommand { get; set; }
    }
}
