/*
 * One task row holding image name, session and memory usage as text. It links to a VM_RESULTS row
 * through the nullable fk_restult_id when set.
 */
namespace CloudForensics.Model
{
    public partial class TASK_LIST
    {
        public int TsID { get; set; }
        public string ImageName { get; set; }
        public string PIDSession { get; set; }
        public string PName { get; set; }
        public string Sesion { get; set; }
        public string MemUsage { get; set; }
        public int? fk_restult_id { get; set; }

        public virtual VM_RESULTS VM_RESULTS { get; set; }
    }
}
