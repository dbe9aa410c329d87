using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Values come from the wire only.
    /// </summary>
    [ProtoContract]
    public enum ProtoResultCode
    {
        // The first commit names no value; these three are chosen here (no published definition) for
        // the refused trader sign-in, and the client and the server stand-in use them both.
        AUTHENTICATION_FAILED = 1,
        ACCOUNT_DISABLED = 2,
        ACCOUNT_NOT_FOUND = 3,
    }
}
