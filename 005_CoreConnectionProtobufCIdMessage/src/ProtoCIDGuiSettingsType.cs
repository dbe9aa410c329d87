/*
 * Settings categories: general (0, the default) or KYC (1).
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDGuiSettingsType
    {
        GENERAL = 0,
        KYC = 1
    }
}
