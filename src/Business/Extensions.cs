/*
 * Static string and date helpers for the pages: hashing passwords, wrapping messages in alert
 * markup, reading a number out of a storage string, relative time text and tag stripping.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace CloudForensics.Business
{
    public enum Alert
    {
        Success,
        Danger,
        Warning
    }

    public static class Extensions
    {
        /// <summary>
        /// Hashes the UTF-8 bytes with SHA-256 and returns 64 uppercase hex characters, with
        /// BitConverter's dashes removed.
        /// </summary>
        public static string ToPassword(this string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "");
            }
        }

        public static string ToAlert(this string message, Alert alert)
        {
            return "<div class='alert alert-" + alert.ToString().ToLower() + "'>" + message + "</div>";
        }

        public static double ToStorage(this string storage)
        {
            // Takes the first number found, e.g. "1.5 TB" gives 1.5; null or a string without
            // digits gives 0.
            Match number = Regex.Match(storage ?? "", @"\d+(\.\d+)?");
            return number.Success ? double.Parse(number.Value, CultureInfo.InvariantCulture) : 0;
        }

        public static string TimeAgo(this DateTime date)
        {
            TimeSpan span = DateTime.Now - date;
            // Each unit is truncated, so 90 minutes reads "1 hours ago", and a future date falls
            // through to "just now".
            if (span.TotalDays >= 1) return (int)span.TotalDays + " days ago";
            if (span.TotalHours >= 1) return (int)span.TotalHours + " hours ago";
            if (span.TotalMinutes >= 1) return (int)span.TotalMinutes + " minutes ago";
            return "just now";
        }

        public static string StripHTML(this string html)
        {
            return Regex.Replace(html ?? "", "<.*?>", string.Empty);
        }
    }
}
