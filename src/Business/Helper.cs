/*
 * Sends mail over SMTP and copies every message from a POP3 inbox into the application's mail
 * store. SendMail builds an HTML message, optionally with one attachment, and sends it with an
 * SmtpClient that takes its settings from the application's mail configuration. SyncMail reads its
 * POP3 connection details from appSettings and hands the collected list to Logic.AddMail.
 */
using CloudForensics.Model;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Mail;

namespace CloudForensics.Business
{
    public static class Helper
    {
        public static void SendMail(string to, string body, string subject)
        {
            SendMail(to, body, subject, null, null);
        }

        /// <summary>
        /// A null stream sends the mail without an attachment; an invalid address makes To.Add
        /// throw a FormatException before anything is sent.
        /// </summary>
        public static void SendMail(string to, string body, string subject, Stream attachment, string fileName)
        {
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient())
            {
                message.To.Add(to);
                message.Subject = subject;
                message.Body = body;
                message.IsBodyHtml = true;
                if (attachment != null)
                {
                    message.Attachments.Add(new Attachment(attachment, fileName));
                }
                client.Send(message);
            }
        }

        public static void SyncMail()
        {
            List<MailBox> mails = new List<MailBox>();
            using (Pop3Client client = new Pop3Client())
            {
                client.Connect(ConfigurationManager.AppSettings["Pop3Host"], int.Parse(ConfigurationManager.AppSettings["Pop3Port"]), SecureSocketOptions.None);
                client.Authenticate(ConfigurationManager.AppSettings["Pop3User"], ConfigurationManager.AppSettings["Pop3Password"]);
                // The ID is the message's 1-based position in the POP3 listing, and the stored
                // body prefers HTML, falling back to plain text.
                for (int i = 0; i < client.Count; i++)
                {
                    MimeMessage message = client.GetMessage(i);
                    mails.Add(new MailBox
                    {
                        MailID = i + 1,
                        EmailFrom = message.From.ToString(),
                        EmailTo = message.To.ToString(),
                        Subject = message.Subject,
                        Message = message.HtmlBody ?? message.TextBody,
                        IsRead = false,
                        EmailDate = message.Date.LocalDateTime
                    });
                }
                client.Disconnect(true);
            }
            // Runs only after the POP3 connection has closed, so the store is written once every
            // message is downloaded; a failed fetch throws before this line.
            Logic.AddMail(mails);
        }
    }
}
