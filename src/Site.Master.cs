/*
 * Guards every page that uses this master. An unauthenticated session is redirected to Login,
 * where Redirect(url) ends the response before the lookup below runs. An authenticated user sees
 * their USERNAME in lblUserEmail.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CloudForensics.Business;
using CloudForensics.Model;

namespace CloudForensics
{
    public partial class Site : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!new Sessions().Authenticated())
            {
                Response.Redirect("Login");
            }
            USER user = new Sessions().GetSessionLogin();
            lblUserEmail.Text = user.USERNAME;

        }
    }
}
