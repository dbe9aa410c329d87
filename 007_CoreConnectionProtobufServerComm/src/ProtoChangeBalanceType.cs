using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Values come from the wire only.
    /// </summary>
    [ProtoContract]
    public enum ProtoChangeBalanceType
    {
        // Values chosen by this program (the ship names none); the trading stand-in uses the same: each is the domain's
        // ChangeBalanceType plus one.
        BALANCE_DEPOSIT = 1,
        BALANCE_WITHDRAW = 2,
        BALANCE_DEPOSIT_NON_WITHDRAWABLE_BONUS = 20,
        BALANCE_WITHDRAW_NON_WITHDRAWABLE_BONUS = 21
    }
}
