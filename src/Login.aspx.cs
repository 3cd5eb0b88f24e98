/*
 * Signs users in. Opening the page without a postback clears the session. The login button sends
 * the username and the ToPassword form of the entered password to Logic.Authenticate. A null user
 * shows "Invalid Credentials", and any other result redirects to Dashboard.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CloudForensics.Business;
using CloudForensics.Model;

namespace CloudForensics
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                new Sessions().UnSetSession();
            }


        }

       

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            USER user = Logic.Authenticate(txtUsername.Text, txtPassword.Text.ToPassword());
            if (user == null)
            {
                lblMessage.Text = "Invalid Credentials";
                lblMessage.Visible = true;
            }
            else
            {
                Response.Redirect("Dashboard");
            }
        }
    }
}
