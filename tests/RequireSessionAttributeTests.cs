/*
 * Runs the session filter through MVC's real action invoker. Private must give its 204 only when
 * the STC cookie names a valid session, and 401 otherwise. AllowAnonymous on either the action or
 * the controller lifts the check.
 */
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

namespace Dralazo.Mvc.Security.Tests
{
    public class RequireSessionAttributeTests
    {
        /// <summary>
        /// GlobalFilters is process-wide, and a static constructor runs once per type, so the
        /// filter is registered only once however many test instances xUnit makes.
        /// </summary>
        static RequireSessionAttributeTests()
        {
            GlobalFilters.Filters.Add(new RequireSessionAttribute(new Caller()));
        }

        public class HomeController : Controller
        {
            public ActionResult Private() => new HttpStatusCodeResult(204);

            [AllowAnonymous]
            public ActionResult Public() => Private();
        }

        /// <summary>
        /// It inherits Private without the attribute, so this tests the controller-level
        /// AllowAnonymous on its own.
        /// </summary>
        [AllowAnonymous]
        public class OpenController : HomeController
        {
        }

        private static int Invoke(Controller controller, string action, string stcToken)
        {
            var httpContext = Caller.HttpContext(stcToken);
            controller.ActionInvoker.InvokeAction(new ControllerContext(httpContext, new RouteData(), controller), action);
            // The status is read from the response: 204 from the action's result, or the 401 the
            // tests expect when the filter blocks it.
            return httpContext.Response.StatusCode;
        }

        [Theory]
        [InlineData("valid", 204)]
        [InlineData(null, 401)]
        [InlineData("expired", 401)]
        public void AnActionRunsOnlyWithTheCookieOfAValidSession(string stcToken, int statusCode)
        {
            Assert.Equal(statusCode, Invoke(new HomeController(), "Private", stcToken));
        }

        [Fact]
        public void AllowAnonymousOnTheActionOrControllerLetsItRunWithoutCookie()
        {
            Assert.Equal(204, Invoke(new HomeController(), "Public", null));
            Assert.Equal(204, Invoke(new OpenController(), "Private", null));
        }
    }
}
