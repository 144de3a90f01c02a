/*
 * The per-request view of a session, reduced to a validity check.
 */
namespace Dralazo.Sessions
{
    public interface SessionContext
    {
        bool IsSessionValid();
    }
}
