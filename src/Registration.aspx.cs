/*
 * Handles self-registration. The first load fills the country list. The register button checks, in
 * order, that both password boxes match, that the email is not already taken and that the date of
 * birth parses. The first failure shows red text and stops, and only when all three pass is a USER
 * built and sent to Logic.AddUser.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using CloudForensics.Business;
using CloudForensics.Model;

namespace CloudForensics
{
    public partial class Registration : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ddlCountries.DataSource = Logic.GetCountries();
                ddlCountries.DataTextField = "Text";
                ddlCountries.DataValueField = "Value";
                ddlCountries.DataBind();

            }

        }

        protected void btnRegistration_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = true;
            // string.Equals is ordinal and case-sensitive, so "Abc" and "abc" count as different.
            if (!txtPassword.Text.Equals(txtConfirmPassw.Text))
            {
                lblMessage.Style.Add("color", "#ff6060");
                lblMessage.Text = "Password doesn't mathed";
                return;
            }

            // The email is stored as USERNAME, and a true result from Logic.Find stops the
            // registration.
            if (Logic.Find(txtEmail.Text))
            {
                lblMessage.Text = "This email address is already registered!";
                lblMessage.Style.Add("color","#ff6060");
                return;
            }

            // TryParse uses the server's current culture, so "03/04/2000" reads as March or April
            // depending on that culture.
            if (!DateTime.TryParse(txtDOB.Text, out DateTime dob))
            {
                lblMessage.Text = "Please enter a valid date of birth.";
                lblMessage.Style.Add("color", "#ff6060");
                return;
            }

            // ROLE is left null here, so the database default "User" applies at insert.
            USER user = new USER()
            {
                FULL_NAME = txtName.Text,
                DOB = dob,
                GENDER = ddlGender.SelectedValue,
                PASSWORD = txtPassword.Text.ToPassword(),
                READ_TOR = cboxRead.Checked,
                REGISTRATION_DATE = DateTime.Now,
                USERNAME = txtEmail.Text,
                FKCOUNTRY = int.Parse(ddlCountries.SelectedValue)
            };
            if (Logic.AddUser(user))
            {
                lblMessage.Text = "An account has been created successfully!";
                lblMessage.Style.Add("color", "#3cd2a5");
                
                return;
            }

            lblMessage.Text = "Failed to Create an account for user!";
            lblMessage.Style.Add("color", "#ff6060");

        }
    }
}
