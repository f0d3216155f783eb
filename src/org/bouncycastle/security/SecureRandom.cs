/*
 * Declares an empty SecureRandom class with no members.
 */
namespace org.bouncycastle.security
{
    class SecureRandom
    {
    }
}
