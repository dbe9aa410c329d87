namespace Common.Domain.Legacy
{
    /// <summary>
    /// Trade Command.
    /// </summary>
    public enum TradeCommand
    {
        /// <summary>
        /// Market buy.
        /// </summary>
        Buy = 0,

        /// <summary>
        /// Market sell.
        /// </summary>
        Sell = 1,

        /// <summary>
        /// Buy-Limit.
        /// </summary>
        BuyLimit = 2,

        /// <summary>
        /// Sell-limit.
        /// </summary>
        SellLimit = 3,

        /// <summary>
        /// Buy-Stop.
        /// </summary>
        BuyStop = 4,

        /// <summary>
        /// Sell-Stop.
        /// </summary>
        SellStop = 5,

        /// <summary>
        /// Buy-Stop-Limit.
        /// </summary>
        BuyStopLimit = 6,

        /// <summary>
        /// Sell-Stop-Limit.
        /// </summary>
        SellStopLimit = 7,

        /// <summary>
        /// Unlike the members above, these have no doc comment; their numbers continue the sequence
        /// at 8 and 9.
        /// </summary>
        BuyMarketOnOpen = 8,

        SellMarketOnOpen = 9
    }
}
