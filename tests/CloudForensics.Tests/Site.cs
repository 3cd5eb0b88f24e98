/*
 * Drives the running site over HTTP as a test browser and reaches its PostgreSQL database directly
 * to seed and read rows. Every Get, Post or Click goes through Read, which stores the response's
 * final URL, headers and body as shared state. The next Post rebuilds its form from that stored
 * HTML, so a page must be fetched before it is posted. Name maps control IDs to the rendered field
 * names in that HTML, and the static Sql helpers open a new connection for each call. Test
 * parallelization is disabled for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CloudForensics.Tests
{
    // A browser on the running site (scripts/site.sh): keeps the session cookie and posts forms back
    // with their hidden fields, text boxes and chosen list items, as a browser would.
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080/";
        /// <summary>
        /// The cookie container carries the session cookie from one request to the next, and
        /// relative paths resolve against Root.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Root) };
        public string Html = "", Url = "";
        public Dictionary<string, string> Headers;

        public string Get(string path) => Read(client.GetAsync(path).Result);

        // Posts the page's form with the given fields set (by ID, inside the master page too); a button given is the one clicked.
        public string Post(Dictionary<string, string> fields, string target = "", Dictionary<string, byte[]> files = null)
        {
            // Starts from every field scraped off the current page, so hidden state fields go back
            // unchanged unless a given field overrides them.
            var form = Fields();
            form["__EVENTTARGET"] = Name(target);
            foreach (var f in fields) form[Name(f.Key)] = f.Value;
            var body = new MultipartFormDataContent();
            foreach (var f in form) body.Add(new StringContent(f.Value), f.Key);
            // Each file is sent under its control's rendered name with the fixed file name
            // evidence.txt.
            foreach (var f in files ?? new Dictionary<string, byte[]>()) body.Add(new ByteArrayContent(f.Value), Name(f.Key), "evidence.txt");
            // Posts back to the address of the last response, which after redirects is the final
            // page reached.
            return Read(client.PostAsync(Url, body).Result);
        }

        string Name(string id)
        {
            // Matches a name attribute or __doPostBack argument ending in "$" plus the ID; for
            // example, btnLogin finds ctl00$MainContent$btnLogin. When nothing matches, the ID
            // itself is used as the name.
            var name = Regex.Match(Html, "(?:name=\"|__doPostBack\\(&#39;)([^\"&]*\\$" + id + ")[\"&]");
            return name.Success ? name.Groups[1].Value : id;
        }

        // Clicks a command link of a repeater row: the first __doPostBack target naming it after the last place the given text stands.
        public string Click(string after, string command) =>
            Post(new Dictionary<string, string>(), Regex.Match(Html.Substring(Html.LastIndexOf(after)), @"__doPostBack\(&#39;([^&]*" + command + ")&#39;").Groups[1].Value);

        // The value of the list item that shows the given text.
        public string Option(string text) => Regex.Match(Html, "value=\"([^\"]*)\">" + Regex.Escape(text) + "</option>").Groups[1].Value;

        public Site Login(string user, string password)
        {
            // Fetches the login page first so the Post has that page's hidden fields to send back.
            Get("Login");
            Post(new Dictionary<string, string> { ["txtUsername"] = user, ["txtPassword"] = password, ["btnLogin"] = "Sign In" });
            return this;
        }

        // Registers a new account through /Registration and logs in with it.
        public static Site NewUser(out string email, string password = "Secret#1")
        {
            // Ten random hex digits from a GUID make each call's address distinct.
            email = "user" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.org";
            var site = new Site();
            site.Get("Registration");
            site.Post(new Dictionary<string, string> { ["txtName"] = "Test User", ["txtEmail"] = email, ["txtPassword"] = password,
                ["txtConfirmPassw"] = password, ["txtDOB"] = "05/17/1990", ["btnRegistration"] = "Sign Up" });
            return site.Login(email, password);
        }

        /// <summary>
        /// Replaces tags with spaces, decodes entities and collapses whitespace runs to one space,
        /// giving plain text to search in assertions.
        /// </summary>
        public string Text => Regex.Replace(HttpUtility.HtmlDecode(Regex.Replace(Html, "<[^>]*>", " ")), @"\s+", " ");

        Dictionary<string, string> Fields()
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                var a = Attributes(input.Value);
                // Submit, file and checkbox inputs are skipped, so a button or checkbox is only
                // posted when the caller passes it in fields.
                if (a.ContainsKey("name") && !Regex.IsMatch(input.Value, "type=\"(submit|file|checkbox)\""))
                    form[a["name"]] = a.ContainsKey("value") ? a["value"] : "";
            }
            foreach (Match select in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(select.Groups[2].Value, "<option [^>]*>").Cast<Match>().Select(o => Attributes(o.Value)).ToList();
                // A select posts its option marked selected, or else its first option, as a
                // browser would; a select without options is left out.
                var chosen = options.FirstOrDefault(o => o.ContainsKey("selected")) ?? options.FirstOrDefault();
                if (chosen != null) form[Attributes(select.Value)["name"]] = chosen["value"];
            }
            foreach (Match area in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[area.Groups[1].Value] = HttpUtility.HtmlDecode(area.Groups[2].Value).TrimStart('\r', '\n');
            return form;
        }

        /// <summary>
        /// Only name="value" pairs are captured, so a bare selected attribute is not seen; a
        /// repeated attribute keeps its first value, and values are HTML-decoded.
        /// </summary>
        static Dictionary<string, string> Attributes(string tag) => Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").Cast<Match>()
            .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => HttpUtility.HtmlDecode(g.First().Groups[2].Value));

        string Read(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri.ToString();
            // Header names are lowercased and multiple values joined with ", ", so tests can look
            // up Headers["content-type"].
            Headers = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key.ToLower(), h => string.Join(", ", h.Value));
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        // Runs SQL on the site's database as the forensic collector would; values go as @p0, @p1, ...
        public static object Sql(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5433;Database=cloudforensics;Username=postgres"))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // The value at index i becomes parameter p{i}, matching @p0, @p1 in the SQL.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
                // Only the first column of the first row is returned, which is why the insert
                // helpers use RETURNING.
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// When no user has that email, the query returns null and the cast to int throws.
        /// </summary>
        public static int UserId(string email) => (int)Sql("SELECT \"USER_ID\" FROM \"USERS\" WHERE \"USERNAME\" = @p0", email);

        /// <summary>
        /// The row is inserted only when COUNTRIES has a row with that name; otherwise nothing is
        /// returned and the cast throws. SYSTEM becomes "host-" followed by the country.
        /// </summary>
        public static int AddHost(int user, string country, string storage = "500", string used = "100") => (int)Sql(
            "INSERT INTO \"HOSTs\" (\"FK_USER\", \"REG_DATE\", \"SYSTEM\", \"OS\", \"CPU\", \"RAM\", \"STORAGE\", \"CORE\", \"LAST_UPDATE\", \"FK_COUNTRY\", \"STORAGE_USED\") " +
            "SELECT @p0, now(), 'host-' || @p1, 'Ubuntu 22.04', 'Xeon E5-2680', '64', @p2, '8', now(), \"COUNTRY_ID\", @p3 FROM \"COUNTRIES\" WHERE \"COUNTRY\" = @p1 RETURNING \"HOST_ID\"",
            user, country, storage, used);

        /// <summary>
        /// The new MACHINEID is the current maximum plus one, or 1 on an empty table; for example,
        /// a maximum of 7 gives 8.
        /// </summary>
        public static int AddVm(int host, string os, string serial) => (int)Sql(
            "INSERT INTO \"MACHINES\" (\"MACHINEID\", \"REG_DATE\", \"OS\", \"CPU\", \"RAM\", \"STORAGE\", \"CORE\", \"LAST_UPDATE\", \"FK_HOST\", \"VMSerial\") " +
            "SELECT COALESCE(MAX(\"MACHINEID\"), 0) + 1, now(), @p1, 'vCPU', '8', '100', '2', now(), @p0, @p2 FROM \"MACHINES\" RETURNING \"MACHINEID\"", host, os, serial);
    }
}
