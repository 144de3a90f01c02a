/*
 * Sets the sample application up at startup. One shared SessionStore is given both to the proxy
 * around MVC's default controller factory and to the global RequireSessionAttribute filter, so
 * both see the same sessions.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Dralazo.Mvc.Security;

namespace Example
{
    public class Global : HttpApplication
    {
        public static readonly SessionStore Sessions = new SessionStore();

        protected void Application_Start()
        {
            ControllerBuilder.Current.SetControllerFactory(new SessionContextInjectingMvcControllerFactoryProxy(new DefaultControllerFactory(), Sessions));
            GlobalFilters.Filters.Add(new RequireSessionAttribute(Sessions));
            // The single-segment pattern sends every path to HomeController: "/Login" runs Login,
            // and an empty path falls back to Index.
            RouteTable.Routes.MapRoute("Default", "{action}", new { controller = "Home", action = "Index" });
        }
    }
}
