/*
 * Looks up the session context that belongs to a token string.
 */
namespace Dralazo.Sessions
{
    public interface SessionContextGetter
    {
        SessionContext Get(string token);
    }
}
