/*
 * Flat host row. Hardware figures are kept as strings, so storage arithmetic needs parsing such as
 * ToStorage; the row also has the country, last update time and owning user's ID.
 */
using System;

namespace CloudForensics.Model
{
    public partial class V_HOST_LIST
    {
        public int HOST_ID { get; set; }
        public string SYSTEM { get; set; }
        public string OS { get; set; }
        public string CPU { get; set; }
        public string CORE { get; set; }
        public string RAM { get; set; }
        public string STORAGE { get; set; }
        public string Serial { get; set; }
        public string COUNTRY { get; set; }
        public DateTime LAST_UPDATE { get; set; }
        public int USER_ID { get; set; }
    }
}
