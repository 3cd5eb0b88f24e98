namespace CloudForensics
{
    public partial class Dashboard
    {
        protected global::System.Web.UI.WebControls.Label lblIncident;

        protected global::System.Web.UI.WebControls.Label lblAlerts;

        protected global::System.Web.UI.WebControls.Label lblMemebers;

        protected global::System.Web.UI.WebControls.Label lblHost;

        protected global::System.Web.UI.WebControls.Label lblStorageDetails;

        protected global::System.Web.UI.WebControls.Literal ltrStorage;

        protected global::System.Web.UI.WebControls.Label lblSystemLastUpdate;

        protected global::System.Web.UI.WebControls.Label lblSystemStorage;

        protected global::System.Web.UI.WebControls.Label lblFreeStorage;

        protected global::System.Web.UI.WebControls.Label lblCPU;

        protected global::System.Web.UI.WebControls.Label lblCPUUpdatedOn;

        protected global::System.Web.UI.WebControls.Label lblCpuCore;

        protected global::System.Web.UI.WebControls.Label lblRam;

        protected global::System.Web.UI.WebControls.Repeater rptVmAna;

        protected global::System.Web.UI.WebControls.Repeater rptOSAna;

        protected global::System.Web.UI.WebControls.Repeater rptMachines;

        protected global::System.Web.UI.WebControls.Repeater rptActivityLog;
    }
}
