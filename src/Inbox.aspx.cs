/*
 * Lists mailbox entries and, when the URL carries an Id query value, shows that message's date,
 * sender, subject and body. Clicking a row redirects to Inbox?Id=<CommandArgument>, so the chosen
 * message loads on a fresh GET. The sync button pulls mail through Helper.SyncMail and rebinds the
 * list.
 */
using CloudForensics.Business;
using CloudForensics.Model;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CloudForensics
{
    public partial class Inbox : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Bind();
                if (Request.QueryString["Id"] != null)
                {
                    try
                    {
                        // A non-numeric Id or a message without EmailDate throws inside this
                        // block, and the empty catch leaves the detail labels blank while the list
                        // still shows.
                        var mail = Logic.GetMailBox(int.Parse(Request.QueryString["Id"].ToString()));
                        lblDate.Text = mail.EmailDate.Value.ToLongDateString();
                        lblFrom.Text = mail.EmailFrom.Replace(">", "").Replace("<", "");
                        lblSubject.Text = mail.Subject.StripHTML();
                        lblBody.Text = mail.Message.StripHTML();
                    }
                    catch (Exception)
                    { }
                }
            }
        }
        private void Bind()
        {
            rptMailbox.DataSource = Logic.GetMailBox();
            rptMailbox.DataBind();
        }

        protected void btnSync_Click(object sender, EventArgs e)
        {
            Helper.SyncMail();
            Bind();
        }

        protected void rptMailbox_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            Response.Redirect("Inbox?Id=" + e.CommandArgument?.ToString());
        }

        protected void btnInbox_Click(object sender, EventArgs e)
        {

        }
    }
}
