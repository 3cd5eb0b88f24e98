/*
 * Flat VM row that joins the machine specs with its host's system name, the owning user, the
 * country ID and name, and the country's map coordinates.
 */
using System;

namespace CloudForensics.Model
{
    public partial class V_VMS_LIST
    {
        public int MACHINEID { get; set; }
        public string OS { get; set; }
        public string CPU { get; set; }
        public string CORE { get; set; }
        public string RAM { get; set; }
        public string STORAGE { get; set; }
        public string ICON { get; set; }
        public string VMSerial { get; set; }
        public DateTime LAST_UPDATED { get; set; }
        /// <summary>
        /// FK_HOST is nullable, so a VM row may have no host.
        /// </summary>
        public int? FK_HOST { get; set; }
        public string SYSTEM { get; set; }
        public int USER_ID { get; set; }
        public int COUNTRY_ID { get; set; }
        public string COUNTRY { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
    }
}
