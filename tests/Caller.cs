/*
 * A test double that plays every collaborator at once. It accepts only itself with the password
 * "secret", creates sessions whose token is always "valid" while counting them, and maps that
 * token back to itself as a context that is always valid. HttpContext builds a small request
 * context and can add an STC cookie to it.
 */
using System.IO;
using System.Web;
using Dralazo.Authentication;
using Dralazo.Sessions;

namespace Dralazo.Mvc.Security.Tests
{
    public class Caller : CredentialsValidator, SecurableReference, SessionCreator, SessionContextGetter, SessionContext
    {
        public int SessionsCreated;

        public bool AreCredentialsValid(SecurableReference securableReference, string password) =>
            securableReference == this && password == "secret";

        public void CreateSession(SessionCreatorCallback sessionCreatorCallback) =>
            sessionCreatorCallback.SessionCreated(++SessionsCreated, "valid");

        public SessionContext Get(string token) => token == "valid" ? this : (SessionContext) new InvalidSessionContext();

        public bool IsSessionValid() => true;

        public static HttpContextBase HttpContext(string stcToken)
        {
            var httpContext = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter())));
            // A null token means no cookie at all, which is different from a cookie with an
            // unknown value.
            if (stcToken != null)
                httpContext.Request.Cookies.Add(new HttpCookie("STC", stcToken));
            return httpContext;
        }
    }
}
