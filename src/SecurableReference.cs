/*
 * Marker interface with no members, for whatever a credential identifies.
 */
namespace Dralazo.Authentication
{
    public interface SecurableReference
    {
    }
}
