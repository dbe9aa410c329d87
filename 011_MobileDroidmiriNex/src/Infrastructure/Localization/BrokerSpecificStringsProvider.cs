using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
	/// <summary>
	/// The broker's wording of symbols and pips, read from the current culture's strings each time (so a
	/// language switch shows at once).
	/// </summary>
	public class BrokerSpecificStringsProvider : IBrokerSpecificStringsProvider
	{
		public string Symbol => MobileStrings.Symbol;

		public string Symbols => MobileStrings.Symbols;

		public string AllSymbols => MobileStrings.AllSymbols;

		public string SelectSymbol => MobileStrings.SelectSymbol;

		public string AddSymbols => MobileStrings.AddSymbols;

		public string PipsInPlural => MobileStrings.PipsInPlural;

		public string PositionProfitTitle => MobileStrings.PositionProfitTitle;

		public string BalanceLine_GrossPnL => MobileStrings.BalanceLine_GrossPnL;
	}
}
