/*
 * A login reference that holds only the user name string.
 */
using Dralazo.Authentication;

namespace Example
{
    public class UserName : SecurableReference
    {
        public string Name;
    }
}
