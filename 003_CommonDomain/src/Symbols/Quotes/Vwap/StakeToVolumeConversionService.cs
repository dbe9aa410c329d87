/*
 * Converts a stake into volume: the stake is divided by the symbol's pip size and multiplied by
 * the quote-to-deposit rate; a null rate gives null.
 */
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes.Vwap
{
    [Export(InstanceKind.ApplicationLifeCycle, typeof(IStakeToVolumeConversionService))]
    public class StakeToVolumeConversionService : IStakeToVolumeConversionService
    {
        public decimal? Convert(ISymbol symbolModel, decimal stake, decimal? quoteToDepositExchangeRate)
        {
            // Example: stake 10 with pip size 0.0001 gives 100000; at rate 1.2 the result is
            // 120000.
            var pipStake = stake / symbolModel.DigitsInfo.PipSize;

            return quoteToDepositExchangeRate * pipStake;
        }
    }
}
