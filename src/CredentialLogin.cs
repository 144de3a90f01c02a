/*
 * Logs a user in: validates the securable reference and password, then asks the session creator
 * for a session, handing it a callback that holds the response.
 */
using System.Web;
using Dralazo.Authentication;
using Dralazo.Sessions;

namespace Dralazo.Mvc.Security
{
    public class CredentialLogin
    {
        private readonly CredentialsValidator _credentialsValidator;
        private readonly SessionCreator _sessionCreator;

        public CredentialLogin(CredentialsValidator credentialsValidator, SessionCreator sessionCreator)
        {
            _credentialsValidator = credentialsValidator;
            _sessionCreator = sessionCreator;
        }

        public virtual void Login(SecurableReference securableReference, string password, HttpResponseBase httpResponse)
        {
            // Bad credentials throw before any session is created.
            if (!_credentialsValidator.AreCredentialsValid(securableReference, password))
                throw new LoginFailedException();

            _sessionCreator.CreateSession(new StcCookieCreatorSessionCallback(httpResponse));
        }

        private class StcCookieCreatorSessionCallback : SessionCreatorCallback
        {
            private readonly HttpResponseBase _response;

            public StcCookieCreatorSessionCallback(HttpResponseBase response)
            {
                _response = response;
            }

            public void SessionCreated(int id, string token)
            {
                // The token becomes the HttpOnly STC cookie, which client script cannot read and
                // which the session filter and controller factory read back.
                _response.SetCookie(new HttpCookie("STC", token) { HttpOnly = true });
            }
        }
    }
}
