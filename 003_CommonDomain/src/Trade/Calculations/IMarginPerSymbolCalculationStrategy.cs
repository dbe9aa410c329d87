namespace Common.Domain.Trade.Calculations
{
	/// <summary>
	/// Implementations are chosen per TotalMarginCalculationType by
	/// IMarginPerSymbolCalculationStrategyFactory.
	/// </summary>
	public interface IMarginPerSymbolCalculationStrategy
	{
		/// <summary>
		/// Calculates margin per single symbol.
		/// This is needed for getting single margin from few positions of the same symbol,
		/// because this depends on total margin calculation type (net, both sides, gross).
		/// </summary>
		/// <param name="sellMargin">margin of sell positions of a symbol</param>
		/// <param name="buyMargin">margin of buy positions of a symbol</param>
		decimal Calculate(decimal sellMargin, decimal buyMargin);
	}
}
