/*
 * Starts a session and reports its identifiers back through a callback.
 */
namespace Dralazo.Sessions
{
    public interface SessionCreator
    {
        void CreateSession(SessionCreatorCallback sessionCreatorCallback);
    }
}
