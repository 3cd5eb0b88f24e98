namespace CloudForensics
{
    public partial class ForgotPassword
    {
        protected global::System.Web.UI.WebControls.Label lblAlert;

        protected global::System.Web.UI.WebControls.TextBox txtUsername;

        protected global::System.Web.UI.WebControls.Button btnGetOTP;

        protected global::System.Web.UI.WebControls.TextBox txtOTP;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.Button btnReset;
    }
}
