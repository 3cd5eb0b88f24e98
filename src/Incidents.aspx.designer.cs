namespace CloudForensics
{
    public partial class Incidents
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlHost;

        protected global::System.Web.UI.WebControls.DropDownList ddlAttackTypes;

        protected global::System.Web.UI.WebControls.HiddenField hid;

        protected global::System.Web.UI.WebControls.TextBox txtReportDate;

        protected global::System.Web.UI.WebControls.TextBox txtStartTime;

        protected global::System.Web.UI.WebControls.TextBox txtDescp;

        protected global::System.Web.UI.WebControls.TextBox txtPatchesAndFixes;

        protected global::System.Web.UI.WebControls.TextBox txtActor;

        protected global::System.Web.UI.WebControls.TextBox txtvulnerability;

        protected global::System.Web.UI.WebControls.DropDownList ddlVM;

        protected global::System.Web.UI.WebControls.DropDownList ddlFrequncy;

        protected global::System.Web.UI.WebControls.TextBox txtDetectTime;

        protected global::System.Web.UI.WebControls.TextBox txtEndTime;

        protected global::System.Web.UI.WebControls.TextBox txtAssessment;

        protected global::System.Web.UI.WebControls.TextBox txtAttackPatternsVectors;

        protected global::System.Web.UI.WebControls.TextBox txtIndticator;

        protected global::System.Web.UI.WebControls.FileUpload FileUpload;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::System.Web.UI.WebControls.Literal Alert;

        protected global::System.Web.UI.WebControls.Repeater rptHost;
    }
}
