/*
 * A stored command with its arguments and friendly name, plus the VM_RESULTS rows that reference
 * it through fk_command.
 */
namespace CloudForensics.Model
{
    using System.Collections.Generic;
    
    public partial class ForensicCommand
    {
        public ForensicCommand()
        {
            this.VM_RESULTS = new HashSet<VM_RESULTS>();
        }
    
        public int CommandID { get; set; }
        public string Command { get; set; }
        public string Arguments { get; set; }
        public string FriendlyName { get; set; }
    
        public virtual ICollection<VM_RESULTS> VM_RESULTS { get; set; }
    }
}
