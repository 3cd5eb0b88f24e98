namespace CloudForensics
{
    public partial class Inbox
    {
        protected global::System.Web.UI.WebControls.LinkButton btnInbox;

        protected global::System.Web.UI.WebControls.LinkButton btnSync;

        protected global::System.Web.UI.WebControls.Repeater rptMailbox;

        protected global::System.Web.UI.WebControls.Label lblFrom;

        protected global::System.Web.UI.WebControls.Label lblDate;

        protected global::System.Web.UI.WebControls.Label lblSubject;

        protected global::System.Web.UI.WebControls.Label lblBody;
    }
}
