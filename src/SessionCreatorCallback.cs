/*
 * Receives the numeric id and the token of a new session.
 */
namespace Dralazo.Sessions
{
    public interface SessionCreatorCallback
    {
        void SessionCreated(int id, string token);
    }
}
