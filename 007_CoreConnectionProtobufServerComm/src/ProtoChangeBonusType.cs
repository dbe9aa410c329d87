using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Values come from the wire only.
    /// </summary>
    [ProtoContract]
    public enum ProtoChangeBonusType
    {
        // Values chosen by this program (the ship names none); the trading stand-in uses the same.
        BONUS_DEPOSIT = 1,
        BONUS_WITHDRAW = 2
    }
}
