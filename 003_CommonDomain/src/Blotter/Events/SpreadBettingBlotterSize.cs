/*
 * Expresses a trade size as a spread-betting stake, one IBlotterSize the trade event infos can
 * hold.
 */
namespace Common.Domain.Blotter.Events
{
    public sealed class SpreadBettingBlotterSize : IBlotterSize
    {
        public SpreadBettingBlotterSize(decimal stake)
        {
            Stake = stake;
        }

        public decimal Stake { get; }
    }
}
