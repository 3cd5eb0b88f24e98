/*
 * Lists the signed-in user's log entries whose LOG_INFO contains "Forensic Analysis", newest
 * LOG_ID first. For a chosen entry it either shows that machine's log or streams a plain-text
 * report of its command results. Page_Load rebinds the host repeater on every request, postbacks
 * included. The command handler parses CommandArgument as an integer id in both branches.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CloudForensics
{
    public partial class Analytics : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            rptHost.DataSource = Business.Logic.GetVMsLog(new Business.Sessions().GetUserID()).Where(s => s.LOG_INFO.Contains("Forensic Analysis")).OrderByDescending(s => s.LOG_ID).ToList();
            rptHost.DataBind();
        }

        protected void rptHost_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                rptLogs.DataSource = Business.Logic.GetMachineLog(int.Parse(e.CommandArgument.ToString()));
                rptLogs.DataBind();
            }
            if (e.CommandName == "Download")
            {
                string Report = string.Empty;
                var results = Business.Logic.GetVMResult(int.Parse(e.CommandArgument.ToString()));
                foreach (var item in results)
                {
                    // Each result adds a "Command Name : <FriendlyName>" line followed by its
                    // RESULT text, so two results give four lines.
                    Report += "Command Name : " + item.FriendlyName + "\n"+ item.RESULT +"\n";
                }
                Response.Clear();
                Response.AddHeader("content-disposition", "attachment; filename=Report.txt");
                Response.AddHeader("content-type", "text/plain");

                using (StreamWriter outputFile = new StreamWriter(Response.OutputStream))
                {
                    outputFile.WriteLine(Report);
                }

                // Ending the response after the writer is disposed keeps the rest of the page from
                // being rendered into the downloaded file.
                Response.End();
            }
        }

        protected void rptVMResults_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }

        protected void rptLogs_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }
    }
}
