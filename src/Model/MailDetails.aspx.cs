/*
 * Code-behind for the mail details page; its Page_Load is empty, so this class adds no logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CloudForensics.Model
{
    public partial class MailDetails : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
