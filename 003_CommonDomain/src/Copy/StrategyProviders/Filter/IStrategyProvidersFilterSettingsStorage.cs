/*
 * Holds the current filter settings and accepts new ones, with separate apply methods and events
 * for filter changes and sort-only changes.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders.Filter
{
	public interface IStrategyProvidersFilterSettingsStorage
	{
		IStrategyProvidersFilterSettings CurrentSettings { get; }

		event Action SettingsChanged;
		event Action SortingChanged;

		void ApplySettings(IStrategyProvidersFilterSettings settings);

		void ApplySorting(IStrategyProvidersFilterSettings filterSettings);
	}
}
