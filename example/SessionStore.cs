/*
 * Keeps the issued sessions in memory. CreateSession makes a random token, gives it the next
 * number from a counter and reports both to the callback. Get only checks whether the token is
 * present, and nothing removes entries.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Dralazo.Sessions;

namespace Example
{
    public class SessionStore : SessionCreator, SessionContextGetter
    {
        private readonly ConcurrentDictionary<string, int> _sessionIds = new ConcurrentDictionary<string, int>();
        private int _lastSessionId;

        public void CreateSession(SessionCreatorCallback sessionCreatorCallback)
        {
            // The "N" format gives 32 hex digits without hyphens.
            var token = Guid.NewGuid().ToString("N");
            // Interlocked gives each concurrent login its own id, starting at 1.
            var id = _sessionIds[token] = Interlocked.Increment(ref _lastSessionId);
            sessionCreatorCallback.SessionCreated(id, token);
        }

        public SessionContext Get(string token)
        {
            return _sessionIds.ContainsKey(token) ? new ValidSessionContext() : (SessionContext) new InvalidSessionContext();
        }
    }
}
