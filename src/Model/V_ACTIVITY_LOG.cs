/*
 * Flat row of an activity log entry that carries its VM's serial and its owner's user ID.
 */
using System;

namespace CloudForensics.Model
{
    public partial class V_ACTIVITY_LOG
    {
        public int LOG_ID { get; set; }
        public string LOG_INFO { get; set; }
        public DateTime LOG_START { get; set; }
        public string LOG_TYPE { get; set; }
        public int FK_VM { get; set; }
        public string VMSerial { get; set; }
        public int USER_ID { get; set; }
    }
}
