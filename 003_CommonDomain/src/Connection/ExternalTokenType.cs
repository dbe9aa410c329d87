/*
 * Providers whose tokens LoginToCIdWithExternalToken accepts.
 */
namespace Common.Domain.Connection
{
    public enum ExternalTokenType
    {
        Google,
        Facebook,
        Apple
    }
}
