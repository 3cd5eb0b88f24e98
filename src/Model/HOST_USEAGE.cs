/*
 * One CPU and memory reading for the host given by FK_HOST, taken at USEAGE_DATE.
 */
using System;

namespace CloudForensics.Model
{
    public partial class HOST_USEAGE
    {
        public int USEAGE_ID { get; set; }
        public double CPU { get; set; }
        public double MEMEORY { get; set; }
        public int FK_HOST { get; set; }
        public DateTime USEAGE_DATE { get; set; }

        public virtual HOST HOST { get; set; }
    }
}
