/*
 * Four access levels for a trader account; the default value 0 means FULL_ACCESS.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTraderAccountAccessRights
    {
        FULL_ACCESS = 0,
        CLOSE_ONLY = 1,
        NO_TRADING = 2,
        NO_LOGIN = 3
    }
}
