/*
 * Drives the host and VM pages through their forms. It covers adding, editing, cancelling and
 * deleting entries, the next-ID rule for new VMs, and that one user's hosts and VMs stay hidden
 * from another. The helpers load each page before posting, so dropdown options can be picked by
 * their visible text.
 */
using System.Collections.Generic;
using Xunit;

namespace CloudForensics.Tests
{
    public class HostAndVmTests
    {
        /// <summary>
        /// Builds a full host form; the country is picked by option text because the posted value
        /// is what Site.Option reads from the loaded page.
        /// </summary>
        static Dictionary<string, string> HostForm(Site site, string system, string ram) => new Dictionary<string, string> {
            ["txtSystem"] = system, ["ddlOS"] = "Debian 12", ["txtProcessor"] = "Ryzen 7", ["txtCore"] = "8", ["txtRam"] = ram,
            ["txtStorage"] = "750", ["txtSerial"] = "SN-" + system, ["ddlCountry"] = site.Option("Italy"), ["btnSave"] = "Save" };

        static Site WithHost(string system)
        {
            // Each call uses a new user, so hosts from other tests never appear on its pages.
            var site = Site.NewUser(out _);
            site.Get("Host");
            site.Post(HostForm(site, system, "32"));
            return site;
        }

        static string AddVm(Site site, string host, string serial)
        {
            site.Get("VMs");
            // The host is chosen by its system name as shown in the dropdown.
            return site.Post(new Dictionary<string, string> { ["ddlVMSerial"] = site.Option(host), ["ddlOS"] = "CentOS 8", ["txtProcessor"] = "vCPU",
                ["txtCore"] = "2", ["txtRam"] = "4", ["txtStorage"] = "40", ["txtSerial"] = serial, ["btnSave"] = "Save" });
        }

        [Fact]
        public void HostsAreAddedEditedAndShownOnTheDashboard()
        {
            var site = WithHost("alpha");
            Assert.Contains("Host machine has been added successfully.", site.Html);
            Assert.Contains("alpha Debian 12 Ryzen 7 8 32 750 SN-alpha Italy", site.Text);

            site.Click("SN-alpha", "Edit");
            Assert.Contains("value=\"Update\"", site.Html);
            Assert.Contains("value=\"alpha\"", site.Html);
            Assert.Contains("selected=\"selected\" value=\"Debian 12\"", site.Html);
            // Only RAM is posted with Update, and the row afterwards still shows the other values
            // from edit mode.
            Assert.Contains("Host machine has been updated successfully.", site.Post(new Dictionary<string, string> { ["txtRam"] = "128", ["btnSave"] = "Update" }));
            Assert.Contains("alpha Debian 12 Ryzen 7 8 128 750", site.Text);

            // Cancel leaves edit mode, so the form no longer carries the host's values.
            site.Post(new Dictionary<string, string> { ["btnCancel"] = "Cancel" });
            Assert.DoesNotContain("value=\"alpha\"", site.Html);

            site.Get("Dashboard");
            // With no VMs on the host nothing is used, and the free figure equals the 750 total.
            Assert.Contains("Used: 00 / 750 GB | Total: 750GB | Free: 750GB", site.Text);
        }

        [Fact]
        public void VmsAreAddedWithTheNextIdEditedAndDeleted()
        {
            var site = WithHost("beta");
            string one = "vm1-" + System.Guid.NewGuid(), two = "vm2-" + System.Guid.NewGuid();
            Assert.Contains("Virtual machine has been added successfully.", AddVm(site, "beta", one));
            int first = (int)Site.Sql("SELECT \"MACHINEID\" FROM \"MACHINES\" WHERE \"VMSerial\" = @p0", one);
            // The new VM takes the highest MACHINEID in the table, and the next VM takes that
            // value plus one.
            Assert.Equal(first, (int)Site.Sql("SELECT max(\"MACHINEID\") FROM \"MACHINES\""));
            AddVm(site, "beta", two);
            Assert.Equal(first + 1, (int)Site.Sql("SELECT \"MACHINEID\" FROM \"MACHINES\" WHERE \"VMSerial\" = @p0", two));
            Assert.Contains(one + " CentOS 8 vCPU 2 4 40 beta Italy", site.Text);

            site.Click(two, "Edit");
            Assert.Contains("Virtual machine has been updated successfully.", site.Post(new Dictionary<string, string> { ["txtRam"] = "16", ["btnSave"] = "Update" }));
            Assert.Contains(two + " CentOS 8 vCPU 2 16 40", site.Text);
            // The delete is done from the VM's own row, found by its serial.
            Assert.Contains(" VM has been deleted", site.Click(two, "Delete"));
            Assert.DoesNotContain(two, site.Text);
            site.Get("Dashboard");
            Assert.Contains("CentOS 8 vCPU 4 40 beta Italy", site.Text);
        }

        [Fact]
        public void HostWithVmsIsNotDeletedAndOthersSeeNeither()
        {
            var site = WithHost("gamma");
            AddVm(site, "gamma", "vm-gamma");
            var other = Site.NewUser(out _);
            Assert.DoesNotContain("gamma", other.Get("Host"));
            Assert.DoesNotContain("vm-gamma", other.Get("VMs"));

            site.Get("Host");
            // The delete is refused while a VM still sits on the host, and the host must stay
            // listed.
            Assert.Contains("You can't delete the host machines, becure VMs are hosted on it.", site.Click("SN-gamma", "Delete"));
            Assert.Contains("SN-gamma", site.Get("Host"));
            site.Get("VMs");
            // Removing the VM first is what lets the host delete below succeed.
            site.Click("vm-gamma", "Delete");
            site.Get("Host");
            Assert.Contains("Host machine has been deleted", site.Click("SN-gamma", "Delete"));
            Assert.DoesNotContain("SN-gamma", site.Html);
        }
    }
}
