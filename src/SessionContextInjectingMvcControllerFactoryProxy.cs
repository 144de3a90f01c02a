/*
 * Wraps another MVC controller factory and, after it builds a controller, gives any controller
 * implementing SessionController the session context found from the request's STC cookie. Session
 * behaviour and release calls pass straight through to the wrapped factory, so only creation
 * differs.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using Dralazo.Sessions;

namespace Dralazo.Mvc.Security
{
    public class SessionContextInjectingMvcControllerFactoryProxy : IControllerFactory
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly SessionContextGetter _sessionContextGetter;

        public SessionContextInjectingMvcControllerFactoryProxy(IControllerFactory controllerFactory, SessionContextGetter sessionContextGetter)
        {
            _controllerFactory = controllerFactory;
            _sessionContextGetter = sessionContextGetter;
        }

        public IController CreateController(RequestContext requestContext, string controllerName)
        {
            // The wrapped factory builds the controller first, and controllers not implementing
            // SessionController are returned untouched.
            var controller = _controllerFactory.CreateController(requestContext, controllerName);

            var sessionController = controller as SessionController;
            if (sessionController == null)
                return controller;

            // Unlike the filter, nothing here rejects the request, so the controller gets whatever
            // context results, valid or not.
            SetSessionContextOnSessionController(sessionController, GetSessionContext(requestContext.HttpContext.Request.Cookies["STC"]));

            return controller;
        }

        public SessionStateBehavior GetControllerSessionBehavior(RequestContext requestContext, string controllerName)
        {
            return _controllerFactory.GetControllerSessionBehavior(requestContext, controllerName);
        }

        public void ReleaseController(IController controller)
        {
            _controllerFactory.ReleaseController(controller);
        }

        private void SetSessionContextOnSessionController(SessionController sessionController, SessionContext sessionContext)
        {
            sessionController.SessionContext = sessionContext;
        }

        private SessionContext GetSessionContext(HttpCookie stcCookie)
        {
            // A missing cookie yields an InvalidSessionContext rather than null, so controllers
            // still receive an object to check.
            SessionContext sessionContext = new InvalidSessionContext();
            if (stcCookie != null)
                sessionContext = _sessionContextGetter.Get(stcCookie.Value);
            return sessionContext;
        }
    }
}
