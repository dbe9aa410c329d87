/*
 * Ways to log in to CId, from email and token to external providers.
 */
namespace Common.Domain.Connection
{
    public enum CIdLoginMethod
    {
        Email,
        Token,
        Facebook,
        Google,
        Apple,
        OAuth
    }
}
