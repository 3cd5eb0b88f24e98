/*
 * VM count and percentage share for one country.
 */
namespace CloudForensics.Business
{
    public class VMLocationAnalytic
    {
        public string Country { get; set; }
        public int VMs { get; set; }
        public double Percenrage { get; set; }
    }
}
