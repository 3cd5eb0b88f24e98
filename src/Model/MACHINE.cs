/*
 * Virtual machine entity written by the VMs page. FK_HOST is nullable, so a machine may exist
 * without a host. MACHINEID is never generated, so whoever saves a MACHINE decides its key.
 * Activity logs, incidents and results point back to a machine, and the constructor starts those
 * collections empty so they are never null on a new object.
 */
using System;
using System.Collections.Generic;

namespace CloudForensics.Model
{
    public partial class MACHINE
    {
        public MACHINE()
        {
            this.ACTIVITY_LOG = new HashSet<ACTIVITY_LOG>();
            this.CYBER_INCIDENTS = new HashSet<CYBER_INCIDENTS>();
            this.VM_RESULTS = new HashSet<VM_RESULTS>();
        }

        public int MACHINEID { get; set; }
        public DateTime REG_DATE { get; set; }
        public string OS { get; set; }
        public string CPU { get; set; }
        public string RAM { get; set; }
        public string STORAGE { get; set; }
        public string ICON { get; set; }
        public string CORE { get; set; }
        public DateTime LAST_UPDATE { get; set; }
        public int? FK_HOST { get; set; }
        public string VMSerial { get; set; }

        public virtual ICollection<ACTIVITY_LOG> ACTIVITY_LOG { get; set; }
        public virtual ICollection<CYBER_INCIDENTS> CYBER_INCIDENTS { get; set; }
        public virtual HOST HOST { get; set; }
        public virtual ICollection<VM_RESULTS> VM_RESULTS { get; set; }
    }
}
