/*
 * Action filter that rejects requests lacking a valid session, unless the action or its controller
 * allows anonymous access.
 */
using System.Web.Mvc;
using Dralazo.Sessions;

namespace Dralazo.Mvc.Security
{
    public class RequireSessionAttribute : ActionFilterAttribute
    {
        private readonly SessionContextGetter _sessionContextGetter;

        public RequireSessionAttribute(SessionContextGetter sessionContextGetter)
        {
            _sessionContextGetter = sessionContextGetter;
        }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // The inherit flag also honours AllowAnonymous placed on base types.
            if (filterContext.ActionDescriptor.IsDefined(typeof(AllowAnonymousAttribute), true) ||
                filterContext.ActionDescriptor.ControllerDescriptor.IsDefined(typeof(AllowAnonymousAttribute), true))
                return;

            var stcCookie = filterContext.RequestContext.HttpContext.Request.Cookies["STC"];
            if (stcCookie == null)
            {
                // Setting Result stops the action from running and returns a 401 response.
                filterContext.Result = new HttpUnauthorizedResult("STC cookie is missing");
                return;
            }

            // The cookie value is the session token written at login, and the context the getter
            // returns decides whether the session is valid.
            var sessionContext = _sessionContextGetter.Get(stcCookie.Value);

            if (!sessionContext.IsSessionValid())
                filterContext.Result = new HttpUnauthorizedResult("Session is no longer valid");
        }
    }
}
