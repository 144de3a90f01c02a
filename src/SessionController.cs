/*
 * Controllers implementing this get SessionContext set by the factory proxy.
 */
using Dralazo.Sessions;

namespace Dralazo.Mvc.Security
{
    public interface SessionController
    {
        SessionContext SessionContext { get; set; }
    }
}
