/*
 * Checks the forensic analytics page end to end. Log entries, events and command results are
 * inserted directly with SQL, and the page's list, event detail and downloadable report are then
 * read through Site. The steps depend on their order: the other user's view is checked before the
 * owner's, and each Click works on the page loaded just before it.
 */
using Xunit;

namespace CloudForensics.Tests
{
    public class AnalyticsTests
    {
        /// <summary>
        /// Inserts a Collector log entry for a VM, stamped with the database's current time, and
        /// returns its new LOG_ID.
        /// </summary>
        static int Log(int vm, string info) => (int)Site.Sql(
            "INSERT INTO \"ACTIVITY_LOG\" (\"LOG_INFO\", \"LOG_START\", \"FK_VM\", \"LOG_TYPE\") VALUES (@p0, now(), @p1, 'Collector') RETURNING \"LOG_ID\"", info, vm);

        [Fact]
        public void ForensicLogsListTheirEventsAndDownloadTheReport()
        {
            var site = Site.NewUser(out string email);
            int vm = Site.AddVm(Site.AddHost(Site.UserId(email), "Chile"), "Windows 10", "vm-chile");
            int older = Log(vm, "Forensic Analysis started by operator");
            int log = Log(vm, "Forensic Analysis nightly");
            // A third entry that the page is expected to leave out.
            Log(vm, "Heartbeat");
            // Two event rows are attached only to the newer log, and its Edit view must list both.
            foreach (var id in new[] { "4624", "4625" })
                Site.Sql("INSERT INTO \"USERS_MACHINES\" (\"MachineName\", \"Source\", \"Category\", \"EntryType\", \"EventID\", \"Message\", \"TimeGenerated\", \"fk_log_id\") " +
                    "VALUES ('WS-7', 'Security', 'Logon', 'Information', @p0, 'Logon event ' || @p0, now(), @p1)", id, log);
            foreach (var command in new[] { "Task list", "System information" })
            {
                int commandId = (int)Site.Sql("INSERT INTO \"ForensicCommands\" (\"Command\", \"FriendlyName\") VALUES ('run', @p0) RETURNING \"CommandID\"", command);
                // Each result row becomes one "Command Name" block in the downloaded report.
                Site.Sql("INSERT INTO \"VM_RESULTS\" (\"RESULT\", \"fk_log_id\", \"fk_vm\", \"fk_command\") VALUES (@p0, @p1, @p2, @p3)", "output of " + command, log, vm, commandId);
            }
            Assert.DoesNotContain("Forensic Analysis nightly", Site.NewUser(out _).Get("Analytics"));

            site.Get("Analytics");
            var text = site.Text;
            Assert.DoesNotContain("Heartbeat", text);
            // The newer entry was inserted second, so a newest-first list puts its ID text earlier
            // in the page.
            Assert.True(text.IndexOf(log + " Forensic Analysis nightly") < text.IndexOf(older + " Forensic Analysis started"), "newest first");

            site.Click("Forensic Analysis nightly", "Edit");
            Assert.Contains("WS-7 Security Logon Information 4624 Logon event 4624", site.Text);
            Assert.Contains("WS-7 Security Logon Information 4625 Logon event 4625", site.Text);

            site.Get("Analytics");
            site.Click("Forensic Analysis nightly", "Download");
            Assert.Contains("Command Name : Task list\noutput of Task list\n", site.Html);
            Assert.Contains("Command Name : System information\noutput of System information\n", site.Html);
            Assert.Equal("attachment; filename=Report.txt", site.Headers["content-disposition"]);
            Assert.StartsWith("text/plain", site.Headers["content-type"]);
        }
    }
}
