using Common.Domain.ValueSources;

namespace Common.Domain.Copy.StrategyProviders.ValueSources
{
	/// <summary>
	/// A provider's minimum investment in the selected account's currency; null while unknown.
	/// </summary>
	public interface IMinInvestmentInCurrentTraderAccountCurrencyValueSource : IValueSourcePerDependency<decimal?>
	{
	}
}
