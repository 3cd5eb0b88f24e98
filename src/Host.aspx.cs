/*
 * Lets the signed-in user add, edit and delete their host machines through one form and a repeater
 * list. Page_Load fills the country list and the list of hosts only on the first request. The
 * hidden field hid holds the HOST_ID being edited, and "0" means a new host. The repeater's Edit
 * command loads a host into the form and sets hid. btnSave_Click then builds a HOST from the form
 * and sends it to Logic.AddHost for both adding and updating. The two cases differ only in whether
 * HOST_ID is set, and after a successful save the grid is rebound and hid goes back to "0".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CloudForensics.Business;
using CloudForensics.Model;


namespace CloudForensics
{
    public partial class Host : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's dropdown choices across
            // postbacks, since rebinding would reset the selection to the first item.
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
            // Only hosts tied to the user ID kept in the session are listed.
            rptHost.DataSource = Logic.GetHostList(new Sessions().GetUserID());
            rptHost.DataBind();

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Both timestamps take the current time on every save, edits included. A
                // non-numeric country value makes int.Parse throw, and the catch below reports it.
                HOST host = new HOST
                {
                    CORE = txtCore.Text,
                    OS = ddlOS.SelectedValue,
                    CPU = txtProcessor.Text,
                    RAM = txtRam.Text,
                    STORAGE = txtStorage.Text,
                    LAST_UPDATE = DateTime.Now,
                    REG_DATE = DateTime.Now,
                    SYSTEM = txtSystem.Text,
                    Serial = txtSerial.Text,
                    FK_COUNTRY = int.Parse(ddlCountry.SelectedValue),
                    FK_USER = new Sessions().GetUserID()

                };
                if (hid.Value == "0")
                {
                    if (Logic.AddHost(host))
                    {
                        Alert.Text = "Host machine has been added successfully.".ToAlert(Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";

                    }
                    else

                    {
                        Alert.Text = "Failed to  add the host machine.".ToAlert(Business.Alert.Danger);
                    }
                }
                else
                {
                    // Setting HOST_ID from hid is the only thing that marks this as an update,
                    // because the same AddHost call is used as for a new host.
                    host.HOST_ID = int.Parse(hid.Value);
                    if (Logic.AddHost(host))
                    {
                        Alert.Text = "Host machine has been updated successfully.".ToAlert(Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";

                    }
                    else

                    {
                        Alert.Text = "Failed to  update the host machine.".ToAlert(Business.Alert.Danger);
                    }

                }
            }
            catch (Exception exception)
            {
               // Any exception is shown as a warning with its message. hid is left unchanged, so a
               // retry stays in the same add or edit mode.
               Alert.Text= exception.Message.ToAlert(Business.Alert.Warning);
            }
        }

        protected void rptHost_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                // CommandArgument carries the host id and is parsed outside any try block, so a
                // bad value ends the request with an exception.
                HOST host = Logic.GetHost(int.Parse(e.CommandArgument.ToString()));
                hid.Value = host.HOST_ID.ToString();
                btnSave.Text = "Update";
                txtSystem.Text = host.SYSTEM;
                ddlOS.SelectedValue=host.OS;
                txtProcessor.Text=host.CPU;
                txtCore.Text=host.CORE;
                txtRam.Text=host.RAM;
                txtStorage.Text=host.STORAGE;
                txtSerial.Text = host.Serial;
                // DropDownList throws if SelectedValue is set to a value that is not among its
                // bound items, so the host's country must exist in the list.
                ddlCountry.SelectedValue = host.FK_COUNTRY.ToString();
            }
            else if (e.CommandName == "Delete")
            {
                // When the call returns false, a warning is shown and the grid is not rebound.
                if (Logic.DeleteHost(int.Parse(e.CommandArgument.ToString())))
                {
                    Alert.Text = "Host machine has been deleted".ToAlert(Business.Alert.Success);
                    BindGrid();

                }
                else
                {
                    Alert.Text = "You can't delete the host machines, becure VMs are hosted on it.".ToAlert(Business.Alert.Warning);
                }

            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Redirecting starts a fresh first load, which clears the form, resets hid to "0" and
            // restores the button's original caption.
            Response.Redirect("Host");
        }
    }
}
