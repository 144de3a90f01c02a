/*
 * Checks credentials against a fixed in-memory table with one entry.
 */
using System.Collections.Generic;
using Dralazo.Authentication;

namespace Example
{
    public class Users : CredentialsValidator
    {
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string> { { "ann", "secret" } };

        public bool AreCredentialsValid(SecurableReference securableReference, string password)
        {
            string knownPassword;
            // An unknown name fails through TryGetValue, and a reference that is not a UserName
            // makes the cast throw.
            return _passwords.TryGetValue(((UserName) securableReference).Name, out knownPassword) && knownPassword == password;
        }
    }
}
