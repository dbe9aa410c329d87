/*
 * Holds history filter settings at two levels, all symbols and per symbol, with separate sorting
 * and period change events for each level.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Trade.History
{
	public interface IHistoryFilterSettingsStorage
	{
		// Never returns null.
		IHistoryFilterSymbolSettings CurrentAllSymbolsSettings { get; }

		bool IsAllSymbolsSettingsDefault { get; }

		IHistoryFilterSymbolSettings GetCurrentSettingsForSymbol(string symbolName);

		event Action<string> SortingChangedForSymbol;
		event Action SortingChangedForAll;
		event Action<string> PeriodChangedForSymbol;
		event Action PeriodChangedForAll;
		void ApplySettings(IHistoryFilterSymbolSettings settings, string symbolName);
		void ApplyAllSymbolsSettings(IHistoryFilterSymbolSettings settings);

		/// <summary>
		/// The returned sequence matches the input type of
		/// IDealRequiredToLoadRangeService.CalculateRangeForRequestIncludingCache.
		/// </summary>
		IEnumerable<IHistoryFilterSymbolSettings> GetSettingsForRequest();

		bool GetIsSettingsDefaultForSymbol(string symbolName);
	}
}
