namespace Common.Domain.Symbols
{
    /// <summary>
    /// Data object that represents dynamic leverage tier 
    /// </summary>
    public class DynamicLeverageTier
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="volume">Volume</param>
        /// <param name="leverage">Leverage</param>
        public DynamicLeverageTier(decimal volume,
            decimal leverage)
        {
            Volume = volume;
            Leverage = leverage;
        }

        /// <summary>
        /// Volume
        /// </summary>
        public decimal Volume { get; }

        /// <summary>
        /// Leverage
        /// </summary>
        public decimal Leverage { get; }

        /// <summary>
        /// Clones tier object 
        /// </summary>
        public DynamicLeverageTier Clone()
        {
            // Tiers are immutable, so a clone is an equal copy with the same volume and leverage.
            return new DynamicLeverageTier(Volume, Leverage);
        }
    }

}
