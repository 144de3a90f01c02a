/*
 * Tests the factory proxy by making the test class itself the wrapped factory. Create stores the
 * controller to hand back, wraps this class in the proxy with a Caller as the session lookup, and
 * asks for a controller under a request with an optional STC cookie. A SessionController must come
 * back with Caller's context for a valid cookie, or an InvalidSessionContext when there is no
 * cookie. Other controllers must come back as the very same instance.
 */
using System;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using Dralazo.Sessions;
using Xunit;

namespace Dralazo.Mvc.Security.Tests
{
    public class SessionContextInjectingMvcControllerFactoryProxyTests : IControllerFactory
    {
        private IController _controller;

        IController IControllerFactory.CreateController(RequestContext requestContext, string controllerName) => _controller;

        /// <summary>
        /// The other two factory members throw, so a passing test also shows that the proxy's
        /// CreateController calls neither of them.
        /// </summary>
        SessionStateBehavior IControllerFactory.GetControllerSessionBehavior(RequestContext requestContext, string controllerName) =>
            throw new NotSupportedException();

        void IControllerFactory.ReleaseController(IController controller) => throw new NotSupportedException();

        private class SessionHomeController : Controller, SessionController
        {
            public SessionContext SessionContext { get; set; }
        }

        private IController Create(IController controller, string stcToken)
        {
            // This has to be set before the proxy asks this factory for the controller.
            _controller = controller;
            return new SessionContextInjectingMvcControllerFactoryProxy(this, new Caller()).CreateController(new RequestContext(Caller.HttpContext(stcToken), new RouteData()), "Home");
        }

        [Theory]
        [InlineData("valid", typeof(Caller))]
        [InlineData(null, typeof(InvalidSessionContext))]
        public void ASessionControllerGetsTheContextOfItsCookieOrAnInvalidOne(string stcToken, Type contextType)
        {
            Assert.IsType(contextType, ((SessionController) Create(new SessionHomeController(), stcToken)).SessionContext);
        }

        [Fact]
        public void OtherControllersComeBackAsTheWrappedFactoryMadeThem()
        {
            var controller = new RequireSessionAttributeTests.HomeController();

            // Same checks identity, which rules out the proxy wrapping or replacing a controller
            // that is not a SessionController.
            Assert.Same(controller, Create(controller, "valid"));
        }
    }
}
