/*
 * Command output row labelled with the command's friendly name and keyed to its log entry.
 */
namespace CloudForensics.Model
{
    public partial class V_VM_RESULTS
    {
        public int RESULT_ID { get; set; }
        public int? fk_log_id { get; set; }
        public string FriendlyName { get; set; }
        public string RESULT { get; set; }
    }
}
