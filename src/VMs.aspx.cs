/*
 * Manages virtual machines on the signed-in user's hosts. Both the host dropdown and the VM list
 * are filtered by the session user ID and filled only on first load. hid holds the MACHINEID under
 * edit, and "0" means a new VM. Save builds a MACHINE and passes it to Logic.AddVM for both adding
 * and updating. The repeater's Edit loads a VM into the form and makes its serial read-only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CloudForensics.Business;
using CloudForensics.Model;

namespace CloudForensics
{
    public partial class VMs : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                hid.Value = "0";
                // Each dropdown value is parsed into FK_HOST on save, so it acts as the host key.
                ddlVMSerial.DataSource = Logic.GetHostDropDownList(new Sessions().GetUserID());
                ddlVMSerial.DataTextField = "Text";
                ddlVMSerial.DataValueField = "Value";
                ddlVMSerial.DataBind();
                BindGrid();

            }
        }

        private void BindGrid()
        {
            // Only VMs tied to the session user's ID are listed.
            rptHost.DataSource = Logic.GetVMs(new Sessions().GetUserID());
            rptHost.DataBind();

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // MACHINEID stays 0 for a new machine, and DatabaseCFT marks that key as never
                // generated. A user with no hosts leaves the dropdown value empty, so int.Parse
                // throws and the catch reports it.
                MACHINE machine = new MACHINE()
                {
                    CORE = txtCore.Text,
                    OS = ddlOS.SelectedValue,
                    CPU = txtProcessor.Text,
                    RAM = txtRam.Text,
                    STORAGE = txtStorage.Text,
                    LAST_UPDATE = DateTime.Now,
                    REG_DATE = DateTime.Now,
                    VMSerial = txtSerial.Text,
                    FK_HOST = int.Parse(ddlVMSerial.SelectedValue)

                };
                if (hid.Value == "0")
                {
                    if (Logic.AddVM(machine))
                    {
                        Alert.Text = "Virtual machine has been added successfully.".ToAlert(Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";

                    }
                    else

                    {
                        Alert.Text = "Failed to  add the Virtual machine.".ToAlert(Business.Alert.Danger);
                    }
                }
                else
                {
                    // The MACHINEID taken from hid is the only difference between an update and an
                    // add.
                    machine.MACHINEID = int.Parse(hid.Value);
                    if (Logic.AddVM(machine))
                    {
                        Alert.Text = "Virtual machine has been updated successfully.".ToAlert(Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";

                    }
                    else

                    {
                        Alert.Text = "Failed to  update the Virtual machine.".ToAlert(Business.Alert.Danger);
                    }

                }
            }
            catch (Exception exception)
            {
                // Unlike the Host and Users pages, a failure here resets hid to "0", so the next
                // save counts as an add even mid-edit.
                hid.Value = "0";
                Alert.Text = exception.Message.ToAlert(Business.Alert.Warning);
            }
        }

        protected void rptHost_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                // CommandArgument carries the machine id and is parsed outside any try block.
                MACHINE machine = Logic.GetVM(int.Parse(e.CommandArgument.ToString()));
                hid.Value = machine.MACHINEID.ToString();
                btnSave.Text = "Update";
                ddlOS.SelectedValue = machine.OS;
                txtProcessor.Text = machine.CPU;
                txtCore.Text = machine.CORE;
                txtRam.Text = machine.RAM;
                txtStorage.Text = machine.STORAGE;
                txtSerial.Text = machine.VMSerial;
                // A null FK_HOST becomes "", and setting SelectedValue to a value not in the list
                // throws.
                ddlVMSerial.SelectedValue = machine.FK_HOST.ToString();
                // Once set, ReadOnly stays on across postbacks until Cancel's redirect reloads the
                // page.
                txtSerial.ReadOnly = true;

            }
            else if (e.CommandName == "Delete")
            {
                // When the call returns false, a warning is shown and the list is left as it was.
                if (Logic.DeleteVm(int.Parse(e.CommandArgument.ToString())))
                {
                    Alert.Text = " VM has been deleted".ToAlert(Business.Alert.Success);
                    BindGrid();

                }
                else
                {
                    Alert.Text = "You can't delete the VM machines, becure VMs are hosted on it.".ToAlert(Business.Alert.Warning);
                }

            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Redirecting reloads the page, clearing the form, hid, the read-only serial and the
            // button caption.
            Response.Redirect("VMs");
        }
    }
}
