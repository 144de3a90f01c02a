/*
 * Login checks a user name and password against Users and opens a session in the shared store,
 * answering 401 when the login fails. Index has no AllowAnonymous, so it falls under the global
 * session filter and reports the context set on SessionContext.
 */
using System.Web.Mvc;
using Dralazo.Mvc.Security;
using Dralazo.Sessions;

namespace Example
{
    public class HomeController : Controller, SessionController
    {
        public SessionContext SessionContext { get; set; }

        /// <summary>
        /// There is no session cookie before the first login, so this action has to be exempt from
        /// the global filter.
        /// </summary>
        [AllowAnonymous]
        public ActionResult Login(string user, string password)
        {
            try
            {
                new CredentialLogin(new Users(), Global.Sessions).Login(new UserName { Name = user }, password, Response);
                return Content("Logged in\n");
            }
            catch (LoginFailedException)
            {
                return new HttpUnauthorizedResult();
            }
        }

        public ActionResult Index()
        {
            return Content("Session valid: " + SessionContext.IsSessionValid() + "\n");
        }
    }
}
