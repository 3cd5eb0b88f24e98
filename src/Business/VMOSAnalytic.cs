/*
 * VM count and percentage share for one operating system.
 */
namespace CloudForensics.Business
{
    public class VMOSAnalytic
    {
        public string OS { get; set; }
        public int VMs { get; set; }
        public double Percenrage { get; set; }
    }
}
