/*
 * Entity for one activity log entry, linked to a machine by FK_VM. The USERS_MACHINES and
 * VM_RESULTS rows that refer back to it through their fk_log_id are reachable from it.
 */
namespace CloudForensics.Model
{
    using System;
    using System.Collections.Generic;
    
    public partial class ACTIVITY_LOG
    {
        /// <summary>
        /// The collections start empty, so new objects never expose null navigation sets.
        /// </summary>
        public ACTIVITY_LOG()
        {
            this.USERS_MACHINES = new HashSet<USERS_MACHINES>();
            this.VM_RESULTS = new HashSet<VM_RESULTS>();
        }
    
        public int LOG_ID { get; set; }
        public string LOG_INFO { get; set; }
        public System.DateTime LOG_START { get; set; }
        public int FK_VM { get; set; }
        public string LOG_TYPE { get; set; }
    
        public virtual MACHINE MACHINE { get; set; }
        public virtual ICollection<USERS_MACHINES> USERS_MACHINES { get; set; }
        public virtual ICollection<VM_RESULTS> VM_RESULTS { get; set; }
    }
}
