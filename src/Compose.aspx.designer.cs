namespace CloudForensics
{
    public partial class Compose
    {
        protected global::System.Web.UI.WebControls.TextBox txtEmailTo;

        protected global::System.Web.UI.WebControls.TextBox txtSubject;

        protected global::System.Web.UI.WebControls.FileUpload Attachment;

        protected global::System.Web.UI.WebControls.TextBox txtBody;

        protected global::System.Web.UI.WebControls.Literal Alert;
    }
}
