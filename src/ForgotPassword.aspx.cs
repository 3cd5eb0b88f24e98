/*
 * Runs a two-step password reset across postbacks. btnOtp_Click mails a GUID one-time code to the
 * account found for the entered username, storing the code in Session["OTP"] and the username in
 * Session["User"]. btnReset_Click compares the typed code with the stored one and, when they
 * match, resets that user's password and mails a confirmation. The code, password and reset
 * controls start disabled and are enabled only once a code has been sent, after which the username
 * box is locked.
 */
using CloudForensics.Business;
using System;

namespace CloudForensics
{
    public partial class ForgotPassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                txtOTP.Enabled = false;
                btnReset.Enabled = false;
                txtPassword.Enabled = false;
            }
        }

        protected void btnOtp_Click(object sender, EventArgs e)
        {
            try
            {
                // The code is stored before the user lookup, so a request for an unknown username
                // still replaces any earlier code in the session.
                var otp = Guid.NewGuid().ToString();
                Session.Add("OTP", otp);
                var usr = Logic.GetUser(txtUsername.Text);
                if (usr != null)
                {
                    var msg = "Dear User, <br/>Here is your OTP: <strong>" + otp + "</strong><br/>If you did not make a request to change your password, please contact the system administrator.<br/>----------------------------------------------------------------------------------------------<br/>This is an automated email. Please do not reply directly.";
                    // USERNAME is passed as the mail recipient, so the username doubles as the
                    // account's email address.
                    Helper.SendMail(usr.USERNAME, msg, "Create your new password");
                    lblAlert.Text = "OTP has been sent to your e-mail address.";
                    lblAlert.Visible = true;
                    lblAlert.Style.Add("color", "#3cd2a5");
                    txtOTP.Enabled = true;
                    btnReset.Enabled = true;
                    txtPassword.Enabled = true;
                    txtUsername.Enabled = false;
                    Session.Add("User", usr.USERNAME);
                }
                else
                {
                    lblAlert.Text = "Unable to verify your account. Please contact system administrator.";
                    lblAlert.Style.Add("color", "#ff6060");
                    lblAlert.Visible = true;
                }
            }
            catch (Exception ex)
            {
                lblAlert.Text = ex.Message;
                lblAlert.Style.Add("color", "#ff6060");
                lblAlert.Visible = true;
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Both session values are set only by btnOtp_Click. If either is absent, ToString
                // throws and the catch shows the exception message.
                if (Session["OTP"].ToString() == txtOTP.Text)
                {
                    // ResetPassword receives the ToPassword form of the typed text, not the raw
                    // input.
                    var reset = Logic.ResetPassword(Session["User"].ToString(), txtPassword.Text.ToPassword());
                    if (reset)
                    {
                        lblAlert.Text = "Password has been changed.";
                        Helper.SendMail(Session["User"].ToString(), @"Your Password has been changed. If you did not make this change, please contact the system administrator.", "Your Password has been Changed. ");
                        lblAlert.Visible = true;
                        lblAlert.Style.Add("color", "#3cd2a5");
                    }
                    else
                    {
                        lblAlert.Text = "Failed to reset the password , try again";
                        lblAlert.Style.Add("color", "#ff6060");
                        lblAlert.Visible = true;
                        Session.Add("User", null);
                    }

                }
                else
                {
                    lblAlert.Text = "Unable to authenticate the OTP";
                    lblAlert.Style.Add("color", "#ff6060");
                    lblAlert.Visible = true;
                }
            }
            catch (Exception ex)
            {
                lblAlert.Text = ex.Message;
                lblAlert.ForeColor = System.Drawing.Color.Red;
                lblAlert.Visible = true;
            }
        }
    }
}
