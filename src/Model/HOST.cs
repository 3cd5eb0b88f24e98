/*
 * Host machine entity written by the Host page. It is tied to a user by FK_USER and to a country
 * by FK_COUNTRY, and it is the parent of its MACHINES and HOST_USEAGE rows. Hardware fields are
 * free-text strings copied straight from the form. STORAGE_USED takes the database default "0"
 * when left null at insert.
 */
using System;
using System.Collections.Generic;

namespace CloudForensics.Model
{
    public partial class HOST
    {
        public HOST()
        {
            this.HOST_USEAGE = new HashSet<HOST_USEAGE>();
            this.MACHINES = new HashSet<MACHINE>();
        }

        public int HOST_ID { get; set; }
        public int FK_USER { get; set; }
        public DateTime REG_DATE { get; set; }
        public string SYSTEM { get; set; }
        public string OS { get; set; }
        public string CPU { get; set; }
        public string RAM { get; set; }
        public string STORAGE { get; set; }
        public string ICON { get; set; }
        public string CORE { get; set; }
        public DateTime LAST_UPDATE { get; set; }
        public int FK_COUNTRY { get; set; }
        public string STORAGE_USED { get; set; }
        public string Serial { get; set; }

        public virtual COUNTRy COUNTRy { get; set; }
        public virtual ICollection<HOST_USEAGE> HOST_USEAGE { get; set; }
        public virtual ICollection<MACHINE> MACHINES { get; set; }
    }
}
