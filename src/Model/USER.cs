/*
 * User account entity linked to a country by FKCOUNTRY. PASSWORD holds the output of ToPassword,
 * never the typed text. ROLE falls back to the database default "User" when left null.
 * RESET_PASSWORD_CODE pairs with the nullable RESET_PASSWD_EXP, and the incidents collection
 * starts empty.
 */
using System;
using System.Collections.Generic;

namespace CloudForensics.Model
{
    public partial class USER
    {
        public USER()
        {
            this.CYBER_INCIDENTS = new HashSet<CYBER_INCIDENTS>();
        }

        public int USER_ID { get; set; }
        public string USERNAME { get; set; }
        public string FULL_NAME { get; set; }
        public string PASSWORD { get; set; }
        public int FKCOUNTRY { get; set; }
        public string GENDER { get; set; }
        public DateTime DOB { get; set; }
        public bool READ_TOR { get; set; }
        public DateTime REGISTRATION_DATE { get; set; }
        public string RESET_PASSWORD_CODE { get; set; }
        public DateTime? RESET_PASSWD_EXP { get; set; }
        public string ROLE { get; set; }

        public virtual COUNTRy COUNTRy { get; set; }
        public virtual ICollection<CYBER_INCIDENTS> CYBER_INCIDENTS { get; set; }
    }
}
