/*
 * One row of process figures (handles, priority, threads, working set) kept as strings. It links
 * to a VM_RESULTS row through the nullable fk_restult_id.
 */
namespace CloudForensics.Model
{
    public partial class SystemInformation
    {
        public int SIID { get; set; }
        public string HandleCount { get; set; }
        public string SName { get; set; }
        public string PriorityNum { get; set; }
        public string ProcessId { get; set; }
        public string ThreadCount { get; set; }
        public string WorkingSetSize { get; set; }
        public int? fk_restult_id { get; set; }

        public virtual VM_RESULTS VM_RESULTS { get; set; }
    }
}
