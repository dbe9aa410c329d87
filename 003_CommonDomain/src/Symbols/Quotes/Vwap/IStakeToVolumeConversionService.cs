/*
 * Converts a stake to a volume for a symbol using an optional quote-to-deposit rate.
 */
namespace Common.Domain.Symbols.Quotes.Vwap {
	public interface IStakeToVolumeConversionService {
		decimal? Convert(ISymbol symbolModel, decimal stake, decimal? quoteToDepositExchangeRate);
	}
}
