/*
 * A session context that always reports the session as invalid.
 */
namespace Dralazo.Sessions
{
    public class InvalidSessionContext : SessionContext
    {
        public bool IsSessionValid()
        {
            return false;
        }
    }
}
