/*
 * Immutable pair of the outcome code from setting an equity threshold and the threshold value that
 * goes with it, which may be null.
 */
namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public class SetEquityThresholdResult
    {
        public SetEquityThresholdResult(SetEquityThresholdResultCode code, decimal? equityThreshold)
        {
            Code = code;
            EquityThreshold = equityThreshold;
        }

        public SetEquityThresholdResultCode Code { get; }

        public decimal? EquityThreshold { get; }
    }
}
