/*
 * Lists all users and adds or edits them through one form, following the same pattern as the Host
 * page. hid holds the USER_ID under edit, and "0" means a new user. Save builds a USER from the
 * form and sends it to Logic.AddUser when adding, or to Logic.AddUsers with USER_ID set when
 * updating. The repeater's Edit fills the form, and Delete calls Logic.DeleteUser.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CloudForensics.Business;
using CloudForensics.Model;

namespace CloudForensics
{
    public partial class Users : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                hid.Value = "0";
                ddlCountry.DataSource = Logic.GetCountries();
                ddlCountry.DataTextField = "Text";
                ddlCountry.DataValueField = "Value";
                ddlCountry.DataBind();
                BindGrid();

            }

        }

        private void BindGrid()
        {
            // Unlike the Host page, the list is not filtered by the session user.
            rptHost.DataSource = Logic.GetUsersList();
            rptHost.DataBind();

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Every save sends the ToPassword form of whatever the password box holds, updates
                // included. READ_TOR is always true here. A bad date or country makes Parse throw
                // into the catch below.
                USER user = new USER
                {
                    USERNAME = txtUserName.Text,
                    FKCOUNTRY =int.Parse(ddlCountry.SelectedValue),
                    FULL_NAME=txtFullName.Text,
                    PASSWORD=txtPassword.Text.ToPassword(),
                    GENDER = ddlGender.SelectedValue,
                    REGISTRATION_DATE = DateTime.Now,
                    DOB = DateTime.Parse(txtDOB.Text),
                    ROLE =ddlRole.SelectedValue,
                    READ_TOR = true,
                 


                };
                if (hid.Value == "0")
                {
                    if (Logic.AddUser(user))
                    {
                        Alert.Text = "User has been added successfully.".ToAlert(Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";

                    }
                    else

                    {
                        Alert.Text = "Failed to  add the user machine.".ToAlert(Business.Alert.Danger);
                    }
                }
                else
                {
                    // USER_ID from hid is what marks an update, which goes to AddUsers rather than
                    // AddUser.
                    user.USER_ID = int.Parse(hid.Value);
                    if (Logic.AddUsers(user))
                    {
                        Alert.Text = "user has been updated successfully.".ToAlert(Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";

                    }
                    else

                    {
                        Alert.Text = "Failed to  update the user.".ToAlert(Business.Alert.Danger);
                    }

                }
            }
            catch (Exception exception)
            {
                // Parse failures and other exceptions appear as a warning with their message; hid
                // is left unchanged.
                Alert.Text = exception.Message.ToAlert(Business.Alert.Warning);
            }
        }

        protected void rptHost_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                USER user = Logic.GetUser(int.Parse(e.CommandArgument.ToString()));
                hid.Value = user.USER_ID.ToString();
                btnSave.Text = "Update";
                // A null USERNAME or ROLE makes ToString throw here. Setting a SelectedValue that
                // is not among the list's items also throws.
                txtUserName.Text = user.USERNAME.ToString();
                txtFullName.Text = user.FULL_NAME;
                ddlGender.SelectedValue = user.GENDER;
                // DOB is written month first, and on save DateTime.Parse reads it back using the
                // server's current culture.
                txtDOB.Text = user.DOB.ToString("MM/dd/yyyy");
                ddlCountry.SelectedValue = user.FKCOUNTRY.ToString();
                ddlRole.SelectedValue = user.ROLE.ToString();
            }
            else if (e.CommandName == "Delete")
            {
                // When the call returns false, a warning is shown and the grid is not rebound.
                if (Logic.DeleteUser(int.Parse(e.CommandArgument.ToString())))
                {
                    Alert.Text = "User has been deleted".ToAlert(Business.Alert.Success);
                    BindGrid();

                }
                else
                {
                    Alert.Text = "You can't delete the User, becure VMs are hosted on it.".ToAlert(Business.Alert.Warning);
                }

            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Redirecting reloads the page fresh, clearing the form, resetting hid and restoring
            // the button caption.
            Response.Redirect("Users");
        }
    }
}
