/*
 * Manages the signed-in user's cyber incident records: a form takes the details and an optional
 * file, a repeater lists incidents with Edit and Delete commands, and the host dropdown drives the
 * VM dropdown. The hidden field hid holds the id being edited, with "0" meaning a new record. Edit
 * sets hid, btnSave_Click reads it to pick the add or update message, and a successful save resets
 * it to "0". Both paths call Logic.AddCyber; the update path only adds IncidentID.
 */
using CloudForensics.Business;
using CloudForensics.Model;
using System;
using System.IO;

namespace CloudForensics
{
    public partial class Incidents : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                hid.Value = "0";
                ddlHost.DataSource = Logic.GetHostDropDownList(new Sessions().GetUserID());
                ddlHost.DataTextField = "Text";
                ddlHost.DataValueField = "Value";
                ddlHost.DataBind();
                // Called directly with null arguments so the VM list matches the host that is
                // selected by default.
                dllHost_SelectedIndexChanged(null, null);
                BindGrid();
            }
        }

        private void BindGrid()
        {
            rptHost.DataSource = Logic.GetCyberIncidents(new Sessions().GetUserID());
            rptHost.DataBind();
        }

        /// <summary>
        /// Saves the posted file under Uploads with a 32-hex-digit GUID prefix, so two uploads
        /// named photo.png do not collide. Returns the relative path Uploads\&lt;name&gt;, or an
        /// empty string when no file was posted.
        /// </summary>
        private string SaveImage()
        {
            string rpath = string.Empty;

            if (FileUpload.PostedFile != null && FileUpload.PostedFile.ContentLength > 0)
            {
                string fileName = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(FileUpload.PostedFile.FileName);
                rpath = Server.MapPath("Uploads") + @"\" + fileName;

                try
                {
                    FileUpload.PostedFile.SaveAs(rpath);
                    // The absolute path is replaced with the relative one stored in the record
                    // only after SaveAs succeeds.
                    rpath = @"Uploads\" + fileName;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return rpath;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty VM list or an unparseable report date throws here into the catch.
                // SaveImage runs inside this initializer, so the file is written before the add or
                // update is attempted.
                CYBER_INCIDENTS incident = new CYBER_INCIDENTS()
                {
                    Actor = txtActor.Text, AttackPatternsVectors = txtAttackPatternsVectors.Text, Assessment = txtAssessment.Text, AttackType = ddlAttackTypes.SelectedValue, Description = txtDescp.Text, DetectTime = txtDetectTime.Text, EndTime = txtEndTime.Text, fk_user = new Sessions().GetUserID(),
                    fk_vm = int.Parse(ddlVM.SelectedValue), Frequency = ddlFrequncy.SelectedValue, Indticator = txtIndticator.Text, PatchesAndFixes = txtPatchesAndFixes.Text, StartTime = txtStartTime.Text, ReportTime = DateTime.Parse(txtReportDate.Text), vulnerability = txtvulnerability.Text, Source = SaveImage()
                };


                if (hid.Value == "0")
                {
                    if (Logic.AddCyber(incident))
                    {
                        Alert.Text = Extensions.ToAlert("New Incident been added successfully.", Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";
                    }
                    else
                    {
                        Alert.Text = Extensions.ToAlert("Failed to  add the Incident.", Business.Alert.Danger);
                    }
                }
                else
                {
                    incident.IncidentID = int.Parse(hid.Value);
                    if (Logic.AddCyber(incident))
                    {
                        Alert.Text = Extensions.ToAlert("Incident has been updated successfully.", Business.Alert.Success);
                        BindGrid();
                        hid.Value = "0";
                    }
                    else
                    {
                        Alert.Text = Extensions.ToAlert("Failed to  update the Incident.", Business.Alert.Danger);
                    }

                }

            }
            catch (Exception ex)
            {
                Alert.Text = Extensions.ToAlert(ex.Message, Business.Alert.Warning);
            }
        }

        protected void rptHost_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
            // Edit copies the stored incident into the form and relabels the button Update; Delete
            // removes the record by id and rebinds the list.
            if (e.CommandName == "Edit")
            {
                var incident = Logic.GetIncident(int.Parse(e.CommandArgument.ToString()));
                hid.Value = incident.IncidentID.ToString();
                btnSave.Text = "Update";
                ddlAttackTypes.Text = incident.AttackType.ToString();
                txtDescp.Text = incident.Description;
                txtAssessment.Text = incident.Assessment;
                txtReportDate.Text = incident.ReportTime.Value.ToString("MM/dd/yyyy");
                ddlFrequncy.SelectedValue = incident.Frequency.ToString();
                // The VM is preselected only if it exists in the current list, because setting
                // SelectedValue to an absent value can throw.
                if (ddlVM.Items.FindByValue(incident.fk_vm.ToString()) != null) ddlVM.SelectedValue = incident.fk_vm.ToString();
                txtDetectTime.Text = incident.DetectTime;
                txtStartTime.Text = incident.StartTime;
                txtEndTime.Text = incident.EndTime;
                txtPatchesAndFixes.Text = incident.PatchesAndFixes;
                txtAttackPatternsVectors.Text = incident.AttackPatternsVectors;
                txtvulnerability.Text = incident.vulnerability;
                txtActor.Text = incident.Actor;
                txtIndticator.Text = incident.Indticator;
                // The host is selected first and its VM list reloaded, and then the VM selection
                // is applied against that new list.
                ddlHost.SelectedValue = incident.FK_HOST.ToString();
                dllHost_SelectedIndexChanged(null, null);
                ddlVM.SelectedValue = incident.fk_vm.ToString();
            }
            if (e.CommandName == "Delete")
            {
                if (Logic.DeleteIncident(int.Parse(e.CommandArgument.ToString())))
                {
                    Alert.Text = Extensions.ToAlert("An Incident record has been deleted", Business.Alert.Success);
                    BindGrid();
                }
                else
                {
                    Alert.Text = Extensions.ToAlert("You can't delete the record.", Business.Alert.Warning);
                }

            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Redirecting to the route, rather than posting back, discards the edit state held in
            // hid and the form fields.
            Response.Redirect("Cyber-Incidents");
        }

        /// <summary>
        /// Rebinds the VM list for the selected host id. If the host list is empty or its value
        /// isn't numeric, the parse throws and the empty catch leaves the VM list as it was.
        /// </summary>
        protected void dllHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ddlVM.DataSource = Logic.GetVmDropDown(int.Parse(ddlHost.SelectedValue));
                ddlVM.DataTextField = "Text";
                ddlVM.DataValueField = "Value";
                ddlVM.DataBind();
            }
            catch (Exception)
            {
            }
        }
    }
}
