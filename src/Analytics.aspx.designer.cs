namespace CloudForensics
{
    public partial class Analytics
    {
        protected global::System.Web.UI.WebControls.Literal Alert;

        protected global::System.Web.UI.WebControls.Repeater rptHost;

        protected global::System.Web.UI.WebControls.Repeater rptLogs;
    }
}
