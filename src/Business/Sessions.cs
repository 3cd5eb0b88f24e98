/*
 * Keeps the logged-in USER in the ASP.NET session under one fixed key; each member needs a current
 * HTTP request that has session state.
 */
using CloudForensics.Model;
using System;
using System.Web;

namespace CloudForensics.Business
{
    public class Sessions
    {
        private const string LoginKey = "CloudForensics.LoginUser";

        /// <summary>
        /// A null user leaves any existing login in place; the argument is returned so a lookup
        /// result can be stored and used in one call.
        /// </summary>
        internal USER SetSession(USER user)
        {
            if (user != null)
            {
                HttpContext.Current.Session[LoginKey] = user;
            }
            return user;
        }

        public void UnSetSession()
        {
            HttpContext.Current.Session.Remove(LoginKey);
        }

        public Boolean Authenticated()
        {
            return GetSessionLogin() != null;
        }

        public USER GetSessionLogin()
        {
            return HttpContext.Current.Session[LoginKey] as USER;
        }

        public int GetUserID()
        {
            USER user = GetSessionLogin();
            return user == null ? 0 : user.USER_ID;
        }
    }
}
