/*
 * Checks that accepted credentials end in an HttpOnly STC cookie holding the token, and that
 * rejected ones throw. xUnit builds a new instance for each fact, so the counter and the cookies
 * start empty.
 */
using System.Web;
using Xunit;

namespace Dralazo.Mvc.Security.Tests
{
    public class CredentialLoginTests
    {
        private readonly Caller _caller = new Caller();
        /// <summary>
        /// The context is built without a cookie, so any cookie found later was added by the login.
        /// </summary>
        private readonly HttpResponseBase _response = Caller.HttpContext(null).Response;

        private void Login(string password)
        {
            new CredentialLogin(_caller, _caller).Login(_caller, password, _response);
        }

        [Fact]
        public void AcceptedCredentialsPutTheTokenIntoAnHttpOnlyStcCookie()
        {
            Login("secret");

            Assert.Equal("valid", _response.Cookies["STC"].Value);
            Assert.True(_response.Cookies["STC"].HttpOnly);
        }

        [Fact]
        public void RejectedCredentialsThrowAndCreateNoSessionAndNoCookie()
        {
            Assert.Throws<LoginFailedException>(() => Login("wrong"));

            // A count of zero shows that validation comes before any session is created.
            Assert.Equal(0, _caller.SessionsCreated);
            Assert.Empty(_response.Cookies);
        }
    }
}
