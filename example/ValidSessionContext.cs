/*
 * The session context the sample store returns for known tokens.
 */
using Dralazo.Sessions;

namespace Example
{
    public class ValidSessionContext : SessionContext
    {
        public bool IsSessionValid()
        {
            return true;
        }
    }
}
