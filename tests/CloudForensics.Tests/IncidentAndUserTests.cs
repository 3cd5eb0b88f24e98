/*
 * Exercises the incident and user pages. For incidents it covers VM choices that depend on the
 * host, evidence uploads, date checks and deletion. For users it covers creation, login, editing,
 * role display and deletion, and the block on deleting a user who has an incident. Hosts, VMs and
 * the blocking incident are inserted directly; everything else goes through the pages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace CloudForensics.Tests
{
    public class IncidentAndUserTests
    {
        [Fact]
        public void IncidentsAreAddedWithEvidenceEditedAndDeleted()
        {
            var site = Site.NewUser(out string email);
            int user = Site.UserId(email);
            // Two hosts with one VM each, so switching hosts should swap the VM dropdown.
            Site.AddVm(Site.AddHost(user, "Spain"), "CentOS 8", "vm-spain");
            Site.AddVm(Site.AddHost(user, "Norway"), "Windows 10", "vm-norway");
            site.Get("Cyber-Incidents");
            Assert.Contains(">CentOS 8(vCPU)</option>", site.Html);
            // Posting with ddlHost as the trigger reloads the VM list for the chosen host, and the
            // Spain VM must disappear.
            site.Post(new Dictionary<string, string> { ["ddlHost"] = site.Option("host-Norway") }, "ddlHost");
            Assert.Contains(">Windows 10(vCPU)</option>", site.Html);
            Assert.DoesNotContain("CentOS 8(vCPU)", site.Html);

            string evidence = "captured packets " + Guid.NewGuid(), description = "Beacon to " + Guid.NewGuid();
            // The evidence text carries a GUID so the uploaded file's content can be matched
            // exactly.
            site.Post(new Dictionary<string, string> { ["ddlAttackTypes"] = "Ransomware", ["ddlFrequncy"] = "Weekly", ["txtReportDate"] = "04/05/2026",
                ["txtDescp"] = description, ["txtActor"] = "APT-1", ["btnSave"] = "Save" }, files: new Dictionary<string, byte[]> { ["FileUpload"] = Encoding.UTF8.GetBytes(evidence) });
            Assert.Contains("New Incident been added successfully.", site.Html);
            Assert.Contains("Ransomware " + description + " 04/05/2026 host-Norway vm-norway Evidence", site.Text);
            string link = System.Text.RegularExpressions.Regex.Match(site.Html, "<a href='(Uploads[^']*)'>Evidence").Groups[1].Value;
            // Backslashes in the stored path become URL slashes, and a fresh Site without a login
            // fetches the file.
            Assert.Equal(evidence, new Site().Get(link.Replace('\\', '/')));
            site.Post(new Dictionary<string, string> { ["txtReportDate"] = "04/06/2026", ["txtDescp"] = "Scan", ["btnSave"] = "Save" },
                files: new Dictionary<string, byte[]> { ["FileUpload"] = Encoding.UTF8.GetBytes("other packets") });
            // A second upload must not overwrite the first incident's evidence file.
            Assert.Equal(evidence, new Site().Get(link.Replace('\\', '/')));

            site.Click(description, "Edit");
            Assert.Contains("value=\"04/05/2026\"", site.Html);
            Assert.Contains("selected=\"selected\" value=\"" + site.Option("host-Norway") + "\"", site.Html);
            Assert.Contains("selected=\"selected\" value=\"Ransomware\"", site.Html);
            // 31/31 is not a valid date, so the update is refused with a warning alert.
            site.Post(new Dictionary<string, string> { ["txtReportDate"] = "31/31/2026", ["btnSave"] = "Update" });
            Assert.Contains("alert-warning", site.Html);
            site.Post(new Dictionary<string, string> { ["txtReportDate"] = "04/05/2026", ["txtDescp"] = "Contained " + description, ["btnSave"] = "Update" });
            Assert.Contains("Incident has been updated successfully.", site.Html);
            Assert.Contains("Ransomware Contained " + description + " 04/05/2026 host-Norway vm-norway Evidence", site.Text);

            // The delete works from the row found by its description text.
            Assert.Contains("An Incident record has been deleted", site.Click(description, "Delete"));
            Assert.DoesNotContain(description + " 04/05/2026", site.Text);
        }

        [Fact]
        public void UsersAreAddedCanLogInAreEditedAndDeleted()
        {
            var site = Site.NewUser(out string self);
            // Eight hex digits from a GUID give a fresh user name on every run.
            string name = "staff" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.org";
            site.Get("Users");
            site.Post(new Dictionary<string, string> { ["txtUserName"] = name, ["txtFullName"] = "Sam Staff", ["txtPassword"] = "staff-pw",
                ["txtDOB"] = "12/24/1980", ["ddlGender"] = "Female", ["ddlRole"] = "Admin", ["ddlCountry"] = site.Option("Kenya"), ["btnSave"] = "Save" });
            Assert.Contains("User has been added successfully.", site.Html);
            Assert.Contains(name + " Sam Staff Female 12/24/1980 Admin Kenya", site.Text);
            // The new account must work for a real login from a separate Site.
            Assert.EndsWith("/Dashboard", new Site().Login(name, "staff-pw").Url);

            site.Click(name, "Edit");
            Assert.Contains("value=\"Sam Staff\"", site.Html);
            // Day-first 24/12 is refused, so the form expects month-first dates.
            site.Post(new Dictionary<string, string> { ["txtDOB"] = "24/12/1980", ["btnSave"] = "Update" });
            Assert.Contains("alert-warning", site.Html);
            site.Post(new Dictionary<string, string> { ["txtDOB"] = "12/24/1980", ["txtFullName"] = "Samantha Staff", ["btnSave"] = "Update" });
            Assert.Contains("user has been updated successfully.", site.Html);
            Assert.Contains(name + " Samantha Staff Female 12/24/1980 Admin Kenya", site.Text);

            site.Click(self, "Edit");
            Assert.Contains("value=\"" + self + "\"", site.Html);
            // A self-registered account shows the User role in the edit form.
            Assert.Contains("selected=\"selected\" value=\"User\"", site.Html);

            Assert.Contains("User has been deleted", site.Click(name, "Delete"));
            Assert.DoesNotContain(name, site.Text);
        }

        [Fact]
        public void UserWithAnIncidentIsNotDeleted()
        {
            var site = Site.NewUser(out string email);
            int user = Site.UserId(email);
            // The incident is linked straight to the user, with no VM or host.
            Site.Sql("INSERT INTO \"CYBER_INCIDENTS\" (\"Description\", \"fk_user\") VALUES ('Probe', @p0)", user);
            site.Get("Users");
            // The delete is refused because of that incident, and the user stays listed.
            Assert.Contains("You can't delete the User", site.Click(email, "Delete"));
            Assert.Contains(email, site.Text);
        }
    }
}
