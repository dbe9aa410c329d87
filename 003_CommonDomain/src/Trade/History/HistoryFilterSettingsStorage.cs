/*
 * Keeps the history filters chosen during this run in memory, one for all symbols and one per
 * symbol name. Applying a filter stores it first and then compares it with the one it replaced.
 * Each sorting or period event is raised only when that part differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trade.History
{
	/// <summary>
	/// The history filters of this run: one for all symbols and one per symbol (a symbol without its own starts from
	/// the default). Applying a filter raises the sorting and period events of what it changed.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IHistoryFilterSettingsStorage))]
	public class HistoryFilterSettingsStorage : IHistoryFilterSettingsStorage
	{
		private readonly Dictionary<string, IHistoryFilterSymbolSettings> _symbolSettings = new Dictionary<string, IHistoryFilterSymbolSettings>();

		public IHistoryFilterSymbolSettings CurrentAllSymbolsSettings { get; private set; } = HistoryFilterSymbolSettings.Default;

		public bool IsAllSymbolsSettingsDefault => CurrentAllSymbolsSettings.IsDefault();

		public event Action<string> SortingChangedForSymbol;
		public event Action SortingChangedForAll;
		public event Action<string> PeriodChangedForSymbol;
		public event Action PeriodChangedForAll;

		/// <summary>
		/// A lookup stores nothing, so a symbol without its own filter gets a fresh default each
		/// time; a null name throws from the dictionary.
		/// </summary>
		public IHistoryFilterSymbolSettings GetCurrentSettingsForSymbol(string symbolName) =>
			_symbolSettings.TryGetValue(symbolName, out var settings) ? settings : HistoryFilterSymbolSettings.Default;

		public void ApplySettings(IHistoryFilterSymbolSettings settings, string symbolName)
		{
			var previous = GetCurrentSettingsForSymbol(symbolName);
			// The store happens before the events, so handlers reading the settings see the new
			// filter.
			_symbolSettings[symbolName] = settings;
			if (!previous.HasEqualSorting(settings))
				SortingChangedForSymbol.Raise(symbolName);
			if (!previous.HasEqualPeriod(settings))
				PeriodChangedForSymbol.Raise(symbolName);
		}

		public void ApplyAllSymbolsSettings(IHistoryFilterSymbolSettings settings)
		{
			var previous = CurrentAllSymbolsSettings;
			CurrentAllSymbolsSettings = settings;
			if (!previous.HasEqualSorting(settings))
				SortingChangedForAll.Raise();
			if (!previous.HasEqualPeriod(settings))
				PeriodChangedForAll.Raise();
		}

		/// <summary>
		/// The all-symbols filter always comes first, then the stored per-symbol filters; the list
		/// is a copy, so later changes do not alter it.
		/// </summary>
		public IEnumerable<IHistoryFilterSymbolSettings> GetSettingsForRequest() => new[] { CurrentAllSymbolsSettings }.Concat(_symbolSettings.Values).ToList();

		public bool GetIsSettingsDefaultForSymbol(string symbolName) => GetCurrentSettingsForSymbol(symbolName).IsDefault();
	}
}
