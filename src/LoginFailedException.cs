/*
 * Signals rejected credentials; CredentialLogin.Login throws it when validation fails.
 */
using System;

namespace Dralazo.Mvc.Security
{
    public class LoginFailedException : Exception
    {
        public LoginFailedException()
        {
        }
    }
}
