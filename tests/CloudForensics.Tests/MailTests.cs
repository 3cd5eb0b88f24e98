/*
 * Checks outgoing and incoming mail end to end by reading a local POP3 server after the site sends
 * through SMTP. It covers password reset by one-time code, compose with and without an attachment,
 * a send failure, and inbox sync. Mailbox and MailTo read the same shared inbox, so each test
 * finds its own mail by address and a unique subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;
using Xunit;

namespace CloudForensics.Tests
{
    public class MailTests
    {
        // Every mail the SMTP stand-in received, read back from the POP3 stand-in.
        static List<MimeMessage> Mailbox()
        {
            using (var pop3 = new Pop3Client())
            {
                pop3.Connect("127.0.0.1", 1110, SecureSocketOptions.None);
                pop3.Authenticate("cloudforensics", "cloudforensics");
                // Every message is downloaded inside the using block, before the connection is
                // disposed.
                return Enumerable.Range(0, pop3.Count).Select(i => pop3.GetMessage(i)).ToList();
            }
        }

        /// <summary>
        /// Takes the latest match so that older runs' mails with the same subject are skipped; it
        /// throws when nothing matches.
        /// </summary>
        static MimeMessage MailTo(string address, string subject) =>
            Mailbox().Last(m => m.To.ToString() == address && m.Subject.Trim() == subject);

        [Fact]
        public void ForgotPasswordMailsAnOtpThatSetsTheNewPassword()
        {
            Site.NewUser(out string email, "old-pw");
            var site = new Site();
            site.Get("Forgot-password");
            // An unknown user name is refused with this message.
            Assert.Contains("Unable to verify your account. Please contact system administrator.",
                site.Post(new Dictionary<string, string> { ["txtUsername"] = "nobody@example.org", ["btnGetOTP"] = "Send OTP" }));
            Assert.Contains("OTP has been sent to your e-mail address.",
                site.Post(new Dictionary<string, string> { ["txtUsername"] = email, ["btnGetOTP"] = "Send OTP" }));
            // The code is the text inside the first strong tag of the reset mail.
            string otp = Regex.Match(MailTo(email, "Create your new password").HtmlBody, "<strong>(.*?)</strong>").Groups[1].Value;

            // A wrong code, made by adding a prefix, must be refused.
            Assert.Contains("Unable to authenticate the OTP",
                site.Post(new Dictionary<string, string> { ["txtOTP"] = "not-" + otp, ["txtPassword"] = "new-pw", ["btnReset"] = "Reset password" }));
            Assert.Contains("Password has been changed.",
                site.Post(new Dictionary<string, string> { ["txtOTP"] = otp, ["txtPassword"] = "new-pw", ["btnReset"] = "Reset password" }));
            Assert.Contains("Your Password has been changed.", MailTo(email, "Your Password has been Changed.").HtmlBody);
            Assert.EndsWith("/Dashboard", new Site().Login(email, "new-pw").Url);
            // After the reset only the new password logs in.
            Assert.Contains("Invalid Credentials", new Site().Login(email, "old-pw").Html);
        }

        [Fact]
        public void ComposeSendsWithAndWithoutAttachmentAndShowsAFailure()
        {
            var site = Site.NewUser(out _);
            string subject = "Case " + Guid.NewGuid();
            site.Get("Compose");
            site.Post(new Dictionary<string, string> { ["txtEmailTo"] = "analyst@example.org", ["txtSubject"] = subject, ["txtBody"] = "See the log.", ["btnSend"] = "Send" },
                files: new Dictionary<string, byte[]> { ["Attachment"] = Encoding.UTF8.GetBytes("log line") });
            Assert.Contains("<div class='alert alert-success'>Email has been Sent successfully.</div>", site.Html);
            var mail = MailTo("analyst@example.org", subject);
            Assert.Equal("See the log.", mail.HtmlBody.Trim());
            // The single attachment is expected under the name evidence.txt.
            Assert.Equal("evidence.txt", mail.Attachments.Single().ContentDisposition.FileName);

            site.Post(new Dictionary<string, string> { ["txtEmailTo"] = "analyst@example.org", ["txtSubject"] = "Plain " + subject, ["btnSend"] = "Send" });
            Assert.Contains("Email has been Sent successfully.", site.Html);
            // Without a file the mail goes out with no attachment.
            Assert.Empty(MailTo("analyst@example.org", "Plain " + subject).Attachments);

            site.Post(new Dictionary<string, string> { ["txtEmailTo"] = "not an address", ["btnSend"] = "Send" });
            // An invalid recipient ends in a danger alert, the markup ToAlert builds for
            // Alert.Danger.
            Assert.Contains("<div class='alert alert-danger'>", site.Html);
        }

        [Fact]
        public void InboxSyncListsEachMailOnceAndOpensIt()
        {
            var site = Site.NewUser(out _);
            string subject = "Alert " + Guid.NewGuid();
            site.Get("Compose");
            site.Post(new Dictionary<string, string> { ["txtEmailTo"] = "soc@example.org", ["txtSubject"] = subject, ["txtBody"] = "Host isolated", ["btnSend"] = "Send" });

            site.Get("Inbox");
            // The inbox is synced twice; afterwards the table must hold exactly as many rows as
            // the POP3 inbox, and the subject must appear only once.
            site.Post(new Dictionary<string, string>(), "btnSync");
            Assert.Contains("cloudforensics@localhost " + subject, site.Text);
            site.Post(new Dictionary<string, string>(), "btnSync");
            Assert.Equal(Mailbox().Count, Convert.ToInt32(Site.Sql("SELECT count(*) FROM \"MailBoxes\"")));
            Assert.Single(Regex.Matches(site.Html, subject));

            site.Click(subject, "Open");
            // The open view shows the sender, today's long date, the subject and the body, in that
            // order.
            Assert.Contains("From: cloudforensics@localhost Date: " + DateTime.Now.ToString("dddd, MMMM d, yyyy") + " Subject: " + subject + " Host isolated", site.Text);
        }
    }
}
