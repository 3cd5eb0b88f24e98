/*
 * One CPU and memory usage sample for a host, with its date and the host owner's user ID.
 */
using System;

namespace CloudForensics.Model
{
    public partial class V_HOST_USEAGE
    {
        public int USEAGE_ID { get; set; }
        public double CPU { get; set; }
        public double MEMEORY { get; set; }
        public DateTime USEAGE_DATE { get; set; }
        public int FK_HOST { get; set; }
        public int USER_ID { get; set; }
    }
}
