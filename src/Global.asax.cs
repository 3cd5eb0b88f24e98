/*
 * Registers extension-less URL routes when the application starts, mapping paths such as
 * /Dashboard or /Cyber-Incidents to their .aspx pages. Several routes share a page: the empty
 * path, Login and Logout all serve Login.aspx, and Dashboard and Home both serve Dashboard.aspx.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace CloudForensics
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
            RegisterRoutes(System.Web.Routing.RouteTable.Routes);
        }

        private static void RegisterRoutes(System.Web.Routing.RouteCollection routes)
        {
            routes.DefaultIfEmpty(new System.Web.DynamicData.DynamicDataRoute("Login"));
            // An empty route name and empty URL make the site root open the login page.
            routes.MapPageRoute("", "", "~/Login.aspx");
            routes.MapPageRoute("Login", "Login", "~/Login.aspx");
            routes.MapPageRoute("Logout", "Logout", "~/Login.aspx");
            routes.MapPageRoute("Dashboard", "Dashboard", "~/Dashboard.aspx");
            routes.MapPageRoute("Home", "Home", "~/Dashboard.aspx");
            routes.MapPageRoute("Profile", "Profile", "~/Profile.aspx");
            routes.MapPageRoute("Registration", "Registration", "~/Registration.aspx");
            routes.MapPageRoute("Forgot-password", "Forgot-password", "~/ForgotPassword.aspx");
            routes.MapPageRoute("Host", "Host", "~/Host.aspx");
            routes.MapPageRoute("VMs", "VMs", "~/VMs.aspx");
            routes.MapPageRoute("Inbox", "Inbox", "~/Inbox.aspx");
            routes.MapPageRoute("Sent", "Sent", "~/Sent.aspx");
            routes.MapPageRoute("Compose", "Compose", "~/Compose.aspx");
            routes.MapPageRoute("Users", "Users", "~/Users.aspx");
            // The public URL differs from the page name here, which is why Incidents.aspx
            // redirects to "Cyber-Incidents" on cancel.
            routes.MapPageRoute("Cyber-Incidents", "Cyber-Incidents", "~/Incidents.aspx");
            routes.MapPageRoute("Analytics", "Analytics", "~/Analytics.aspx");
        }
    }
}
