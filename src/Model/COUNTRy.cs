/*
 * Country entity that hosts and users reference. DatabaseCFT maps COUNTRY1 to the database column
 * named COUNTRY.
 */
namespace CloudForensics.Model
{
    using System.Collections.Generic;
    
    public partial class COUNTRy
    {
        /// <summary>
        /// Empty sets avoid null collections on new objects.
        /// </summary>
        public COUNTRy()
        {
            this.HOSTs = new HashSet<HOST>();
            this.USERS = new HashSet<USER>();
        }
    
        public int COUNTRY_ID { get; set; }
        public string code { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string COUNTRY1 { get; set; }
    
        public virtual ICollection<HOST> HOSTs { get; set; }
        public virtual ICollection<USER> USERS { get; set; }
    }
}
