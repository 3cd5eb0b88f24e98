/*
 * Sends an email built from the recipient, subject and body fields, attaching the uploaded file
 * when one was posted, and reports the result in the Alert literal.
 */
using System;
using System.IO;

namespace CloudForensics
{
    public partial class Compose : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Unnamed_Click(object sender, EventArgs e)
        {

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                if (Attachment.HasFile)
                {
                    // Path.GetFileName keeps only the last segment of the client-supplied name, so
                    // a posted C:\docs\a.pdf is attached as a.pdf.
                    string Filename = Path.GetFileName(Attachment.PostedFile.FileName);

                    Business.Helper.SendMail(txtEmailTo.Text, txtBody.Text, txtSubject.Text, Attachment.PostedFile.InputStream, Filename);
                }
                else
                {
                    Business.Helper.SendMail(txtEmailTo.Text, txtBody.Text, txtSubject.Text);
                }
                Alert.Text = Business.Extensions.ToAlert("Email has been Sent successfully.", Business.Alert.Success);
            }
            catch (Exception ex)
            {
                Alert.Text = Business.Extensions.ToAlert(ex.Message, Business.Alert.Danger);
            }
        }
    }
}
