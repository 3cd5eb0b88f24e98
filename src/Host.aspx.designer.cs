namespace CloudForensics
{
    public partial class Host
    {
        protected global::System.Web.UI.WebControls.TextBox txtSystem;
        protected global::System.Web.UI.WebControls.HiddenField hid;
        protected global::System.Web.UI.WebControls.TextBox txtProcessor;
        protected global::System.Web.UI.WebControls.TextBox txtRam;
        protected global::System.Web.UI.WebControls.TextBox txtSerial;
        protected global::System.Web.UI.WebControls.DropDownList ddlOS;
        protected global::System.Web.UI.WebControls.TextBox txtCore;
        protected global::System.Web.UI.WebControls.TextBox txtStorage;
        protected global::System.Web.UI.WebControls.DropDownList ddlCountry;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Literal Alert;
        protected global::System.Web.UI.WebControls.Repeater rptHost;
    }
}
