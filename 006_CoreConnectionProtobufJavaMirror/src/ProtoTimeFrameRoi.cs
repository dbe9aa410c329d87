using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Values come from the wire only.
    /// </summary>
    [ProtoContract]
    public enum ProtoTimeFrameRoi
    {
        // The ship gives no values: chosen here, in the order of Common.Domain's StrategyRoiPeriod, and used by the client and the hub stand-in.
        ALL = 1,
        ONE_DAY = 2,
        ONE_WEEK = 3,
        ONE_MONTH = 4,
        THREE_MONTHS = 5,
        SIX_MONTHS = 6,
        ONE_YEAR = 7
    }

    /// <summary>
    /// The scale of the ROI figures on the wire (ProtoJMPeriodTWRoi.Roi, providerTimeWeightedRoi, traderAllTimeTWRoi…):
    /// the ship gives none, so chosen here: a rate in millionths (0.05, five percent, is 50000).
    /// </summary>
    public static class ProtoJMRoiScale
    {
        public const decimal PerRate = 1000000m;
    }
}

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// The error codes (ProtoErrorRes.ErrorCode) of the copy-trading replies that the client tells apart: the ship names
    /// none, so chosen here and used by the client and the hub stand-in.
    /// </summary>
    public static class ProtoJMErrorCodes
    {
        public const string StrategyProviderNotFound = "JM_STRATEGY_PROVIDER_NOT_FOUND";
        public const string FollowerNotFound = "JM_FOLLOWER_NOT_FOUND";
        public const string NotEnoughMoney = "JM_NOT_ENOUGH_MONEY";
        public const string InsufficientFunds = "JM_INSUFFICIENT_FUNDS";
        public const string MinInvestment = "JM_MIN_INVESTMENT";
        public const string AlreadyFollowing = "JM_ALREADY_FOLLOWING";
        public const string EquityStopLossOutOfRange = "JM_EQUITY_SL_OUT_OF_RANGE";
    }
}
