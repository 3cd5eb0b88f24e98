/*
 * End-to-end checks of the login page, registration, login and password storage, driven through
 * Site's HTTP requests and direct SQL on the database.
 */
using System.Collections.Generic;
using Xunit;

namespace CloudForensics.Tests
{
    public class AccountTests
    {
        [Fact]
        public void RootAndLoginShowTheLoginForm()
        {
            var site = new Site();
            Assert.Contains("name=\"btnLogin\"", site.Get(""));
            Assert.Contains("name=\"txtPassword\"", site.Get("Login"));
        }

        [Fact]
        public void RegistrationCreatesAnAccountOnceAndChecksThePasswords()
        {
            var site = new Site();
            site.Get("Registration");
            Assert.Contains(">Germany</option>", site.Html);
            // A fresh GUID in the email keeps the address unused on every run; the two passwords
            // differ on purpose for the first post.
            var form = new Dictionary<string, string> { ["txtName"] = "Ann Lee", ["txtEmail"] = "ann" + System.Guid.NewGuid() + "@example.org",
                ["txtPassword"] = "pw-1", ["txtConfirmPassw"] = "pw-2", ["txtDOB"] = "01/31/1985", ["btnRegistration"] = "Sign Up" };
            Assert.Contains("Password doesn't mathed", site.Post(form));
            form["txtConfirmPassw"] = "pw-1";
            // These two posts must stay in this order, because the duplicate check needs the
            // account created just before.
            Assert.Contains("An account has been created successfully!", site.Post(form));
            Assert.Contains("This email address is already registered!", site.Post(form));
        }

        [Fact]
        public void LoginOpensTheDashboardAndRefusesAWrongPassword()
        {
            var site = Site.NewUser(out string email, "right-pw");
            Assert.EndsWith("/Dashboard", site.Url);
            // A separate Site is used so that the wrong-password login starts without the first
            // session.
            Assert.Contains("Invalid Credentials", new Site().Login(email, "wrong-pw").Html);
        }

        [Fact]
        public void PasswordsAreStoredHashed()
        {
            Site.NewUser(out string email, "plain-secret");
            var stored = (string)Site.Sql("SELECT \"PASSWORD\" FROM \"USERS\" WHERE \"USERNAME\" = @p0", email);
            Assert.NotEqual("plain-secret", stored);
            // A length of 64 matches the hex text of a SHA-256 digest as ToPassword produces it.
            Assert.Equal(64, stored.Length);
        }
    }
}
