/*
 * Contract for deciding whether a password matches a securable reference.
 */
namespace Dralazo.Authentication
{
    public interface CredentialsValidator
    {
        bool AreCredentialsValid(SecurableReference securableReference, string password);
    }
}
