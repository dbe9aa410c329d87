namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Available sentiment periods
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHSentimentPeriodType
    {
        // 1 minute
        M1 = 1,

        // 2 minute
        M2 = 2,

        // 3 minute
        M3 = 3,

        // 4 minute
        M4 = 4,

        // 5 minute
        M5 = 5,

        // 10 minute
        M10 = 6,

        // 15 minute
        M15 = 7,

        // 30 minute
        M30 = 8,

        // 1 hour
        H1 = 9,

        // 4 hour
        H4 = 10,

        // 12 hours
        H12 = 11,

        // 1 day
        D1 = 12,

        // 1 week
        W1 = 13,

        // 1 month
        MN1 = 14,
    }
}
