/*
 * Keeps the single current filter-and-sorting snapshot for the strategy list and announces each
 * replacement through one of two events, which the filtered repository uses to reload.
 */
using System;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Common.Domain.ApplicationSettings.Copy.StrategyProviders;
using Core.Container.Attributes;

namespace Common.Domain.Copy.StrategyProviders.Filter
{
    /// <summary>The strategy list's filter and sorting for the session: no filtering and ROI sorting at first.</summary>
    [Export(InstanceKind.Singleton, typeof(IStrategyProvidersFilterSettingsStorage))]
    public class StrategyProvidersFilterSettingsStorage : IStrategyProvidersFilterSettingsStorage
    {
        /// <summary>
        /// Starts unfiltered: all account types, any age and ROI, zero minimums, no search text and
        /// zero fees, with ROI period All and ROI sorting.
        /// </summary>
        public IStrategyProvidersFilterSettings CurrentSettings { get; private set; } = new ImmutableStrategyProvidersFilterSettings(
            StrategyProviderAccountType.All, StrategyAge.Any, StrategyRoi.Any, StrategyRoiPeriod.All, StrategyFollowersAmount.FromZero,
            StrategyFundsInManagement.FromZero, StrategyProvidersSortingType.Roi, null, 0m, 0m, 0m);

        public event Action SettingsChanged;
        public event Action SortingChanged;

        public void ApplySettings(IStrategyProvidersFilterSettings settings)
        {
            CurrentSettings = settings.ToImmutable();
            SettingsChanged?.Invoke();
        }

        /// <summary>
        /// Replaces the whole snapshot just as ApplySettings does, but raises SortingChanged
        /// instead, so listeners can tell a re-sort from a filter change.
        /// </summary>
        public void ApplySorting(IStrategyProvidersFilterSettings filterSettings)
        {
            CurrentSettings = filterSettings.ToImmutable();
            SortingChanged?.Invoke();
        }
    }
}
