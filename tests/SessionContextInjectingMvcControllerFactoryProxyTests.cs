using System;
using System.Web;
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

        SessionStateBehavior IControllerFactory.GetControllerSessionBehavior(RequestContext requestContext, string controllerName) =>
            SessionStateBehavior.ReadOnly;

        void IControllerFactory.ReleaseController(IController controller) => _controller = null;

        private class PlainController : Controller
        {
        }

        private class SessionHomeController : Controller, SessionController
        {
            public SessionContext SessionContext { get; set; }
        }

        private IControllerFactory Proxy() => new SessionContextInjectingMvcControllerFactoryProxy(this, new Caller());

        private IController Create(IController controller, string stcToken)
        {
            _controller = controller;
            return Proxy().CreateController(new RequestContext(new HttpContextWrapper(Caller.HttpContext(stcToken)), new RouteData()), "Home");
        }

        [Theory]
        [InlineData("valid", typeof(Caller))]
        [InlineData(null, typeof(InvalidSessionContext))]
        public void ASessionControllerGetsTheContextOfItsCookieOrAnInvalidOne(string stcToken, Type contextType)
        {
            Assert.IsType(contextType, ((SessionController) Create(new SessionHomeController(), stcToken)).SessionContext);
        }

        [Fact]
        public void OtherControllersSessionBehaviourAndReleaseAreLeftToTheWrappedFactory()
        {
            var controller = new PlainController();

            Assert.Same(controller, Create(controller, "valid"));
            Assert.Equal(SessionStateBehavior.ReadOnly, Proxy().GetControllerSessionBehavior(null, "Home"));
            Proxy().ReleaseController(controller);
            Assert.Null(_controller);
        }
    }
}
