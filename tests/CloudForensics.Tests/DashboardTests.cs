/*
 * Checks the dashboard: redirects for anonymous or logged-out visitors, the empty state, and the
 * figures built from hosts, VMs, usage samples and logs that are inserted directly with SQL.
 */
using System;
using Xunit;

namespace CloudForensics.Tests
{
    public class DashboardTests
    {
        [Fact]
        public void AnonymousVisitEndsAtLoginAndLogoutEndsTheSession()
        {
            var anonymous = new Site();
            anonymous.Get("Dashboard");
            // Without a session the dashboard redirects to the login page; after Logout the same
            // Site is redirected again.
            Assert.EndsWith("/Login", anonymous.Url);

            var site = Site.NewUser(out string email);
            Assert.Contains(email, site.Get("Dashboard"));
            site.Get("Logout");
            site.Get("Dashboard");
            Assert.EndsWith("/Login", site.Url);
        }

        [Fact]
        public void UserWithoutHostSeesAnEmptyDashboard()
        {
            var site = Site.NewUser(out string email);
            Assert.EndsWith("/Dashboard", site.Url);
            Assert.Contains("VMs by country", site.Html);
            Assert.Contains("width: 0%", site.Html);
        }

        [Fact]
        public void DashboardShowsTheFirstHostItsVmsUsageLogAndShares()
        {
            var site = Site.NewUser(out string email);
            int user = Site.UserId(email);
            // The first host added is the one whose storage and specs are shown; the second only
            // adds to the country and OS shares.
            int host = Site.AddHost(user, "Germany");
            int second = Site.AddHost(user, "Cote d'Ivoire");
            int older = Site.AddVm(host, "Windows 10", "vm-old");
            // Backdating this VM makes the other one the newest, which the order check below
            // relies on.
            Site.Sql("UPDATE \"MACHINES\" SET \"LAST_UPDATE\" = now() - interval '1 day' WHERE \"MACHINEID\" = @p0", older);
            Site.AddVm(second, "Ubuntu 22.04", "vm-new");
            for (int i = 1; i <= 3; i++)
                Site.Sql("INSERT INTO \"HOST_USEAGE\" (\"CPU\", \"MEMEORY\", \"FK_HOST\", \"USEAGE_DATE\") VALUES (@p0, @p1, @p2, @p3)",
                    10.5 * i, 40.0 + i, host, new DateTime(2026, 3, i, 9, 30, 0));
            Site.Sql("INSERT INTO \"ACTIVITY_LOG\" (\"LOG_INFO\", \"LOG_START\", \"FK_VM\", \"LOG_TYPE\") VALUES ('Login audit', now(), @p0, 'Security')", older);

            site.Get("Dashboard");
            var text = site.Text;
            // Only one VM sits on the first host, so 100 used out of 500 GB leaves 400 free and
            // gives a 20% bar.
            Assert.Contains("Used: 100 / 500 GB | Total: 500GB | Free: 400GB", text);
            Assert.Contains("width: 20%", site.Html);
            Assert.Contains("CPU: Xeon E5-2680 | Cores: 8 | RAM: 64GB", text);
            Assert.True(text.IndexOf("Ubuntu 22.04") < text.IndexOf("Windows 10"), "VMs newest first");
            Assert.Contains("Login audit", text);
            // Two VMs in two countries give 1 of 2, that is 50% each.
            Assert.Contains("Germany 1 VMs 50%", text);
            Assert.Contains("Cote d'Ivoire 1 VMs 50%", text);
            Assert.Contains("Windows 10 1 VMs 50%", text);
            // The samples were CPU 10.5, 21 and 31.5 and memory 41 to 43; listing the newest date
            // first reverses them.
            Assert.Contains("CPU usage: 31.5,21,10.5", text);
            Assert.Contains("Memory usage: 43,42,41", text);
            Assert.Contains("Usage times: '3/3/2026 9:30:00 AM','3/2/2026 9:30:00 AM','3/1/2026 9:30:00 AM'", text);
            Assert.Contains("{ latLng: [51.165691, 10.451526], name: 'Germany' }", text);
            // The apostrophe is written as a unicode escape inside the map script.
            Assert.Contains("name: 'Cote d\\u0027Ivoire' }", text);
            // The member and host counts cover the whole database, not just this user.
            Assert.Contains("Members: " + Site.Sql("SELECT count(*) FROM \"USERS\""), text);
            Assert.Contains("Hosts: " + Site.Sql("SELECT count(*) FROM \"HOSTs\""), text);
        }

        [Fact]
        public void SharesAreRoundedAndOrderedAndUsageIsTheNewest24()
        {
            var site = Site.NewUser(out string email);
            int host = Site.AddHost(Site.UserId(email), "Japan");
            Site.AddVm(host, "CentOS 8", "a");
            Site.AddVm(host, "Windows 10", "b");
            Site.AddVm(host, "Windows 10", "c");
            for (int i = 1; i <= 26; i++)
                Site.Sql("INSERT INTO \"HOST_USEAGE\" (\"CPU\", \"MEMEORY\", \"FK_HOST\", \"USEAGE_DATE\") VALUES (@p0, 1, @p1, now())", i, host);

            site.Get("Dashboard");
            var text = site.Text;
            // Two of three VMs give 66.67% and one gives 33.33%, rounded to two places with the
            // larger share first.
            Assert.Contains("Windows 10 2 VMs 66.67% CentOS 8 1 VMs 33.33%", text);
            // Of the 26 samples inserted only the newest 24 are shown, CPU 26 down to 3; the
            // trailing space checks that nothing follows 3.
            Assert.Contains("CPU usage: 26,25,24,23,22,21,20,19,18,17,16,15,14,13,12,11,10,9,8,7,6,5,4,3 ", text);
        }
    }
}
