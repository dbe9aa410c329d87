/*
 * Holds the name of the JM_NOT_ENOUGH_MONEY error code as a compile-time string constant, so
 * matching on the name follows any rename of that member.
 */
namespace Core.Connection.Protobuf.JavaMirror.Constants
{
    public static class CopyErrorCodes
    {
        public const string NotEnoughMoney = nameof(CId.Messages.ProtoCHErrorCode.JM_NOT_ENOUGH_MONEY);
    }
}
