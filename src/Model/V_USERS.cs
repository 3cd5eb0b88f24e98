/*
 * User list row without the password, holding profile fields, role, country name and registration
 * date.
 */
using System;

namespace CloudForensics.Model
{
    public partial class V_USERS
    {
        public int USER_ID { get; set; }
        public string USERNAME { get; set; }
        public string FULL_NAME { get; set; }
        public string GENDER { get; set; }
        public DateTime DOB { get; set; }
        public string ROLE { get; set; }
        public string COUNTRY { get; set; }
        public DateTime REGISTRATION_DATE { get; set; }
    }
}
