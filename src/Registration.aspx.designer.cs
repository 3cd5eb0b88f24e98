namespace CloudForensics
{
    public partial class Registration
    {
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.TextBox txtConfirmPassw;
        protected global::System.Web.UI.WebControls.DropDownList ddlCountries;
        protected global::System.Web.UI.WebControls.DropDownList ddlGender;
        protected global::System.Web.UI.WebControls.TextBox txtDOB;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cboxRead;
        protected global::System.Web.UI.WebControls.Button btnRegistration;
    }
}
