/*
 * Backs the history filter screen, editing either the all-symbols settings or those of one symbol,
 * chosen once by whether a symbol was given. The settings are held as a value that every setter
 * replaces with a changed copy built by With. That copy goes to Apply, which keeps it locally,
 * checks a custom range, writes it to storage only when the range is valid, and then notifies
 * every property. HistoryFilterErrors carries the per-property error texts the view binds through
 * its indexer.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Trade.History;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>Error texts by property name; a property without an error reads null.</summary>
    public sealed class HistoryFilterErrors : NotifyPropertyChangedBase
    {
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        /// <summary>
        /// A missing key reads as null rather than throwing, so the view can bind any property
        /// name.
        /// </summary>
        public string this[string propertyName] => _errors.TryGetValue(propertyName, out var error) ? error : null;

        public void Set(string propertyName, string error)
        {
            if (error == null)
                _errors.Remove(propertyName);
            else
                _errors[propertyName] = error;
            // "Item[]" is the property name that binding engines listen for when an indexer
            // changes, so every bound error text is re-read. It is raised even when the value did
            // not change.
            RaisePropertyChanged("Item[]");
        }
    }

    public interface IHistoryFilterViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<HistoryFilterSortByOptions> SortByOptions { get; }
        HistoryFilterSortByOptions SortBy { get; set; }
        IReadOnlyList<HistoryFilterSortingType> SortTypeOptions { get; }
        HistoryFilterSortingType SortingType { get; set; }
        IReadOnlyList<HistoryFilterPeriod> PeriodOptions { get; }
        HistoryFilterPeriod Period { get; set; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        HistoryFilterErrors Errors { get; }
        bool IsCustomPeriodControlsAvailable { get; }
        IMobileCommand ResetDefaultCommand { get; }
        bool IsInDefaultState { get; }
    }

    /// <summary>
    /// The history filter (of all symbols, or of one): each change is applied at once; a custom range applies
    /// only while its start is not after its end.
    /// </summary>
    [Export(typeof(HistoryFilterViewModel), InstanceKind.PerDependency)]
    public class HistoryFilterViewModel : NotifyPropertyChangedBase, IHistoryFilterViewModel
    {
        public const string FromDateError = "From date must be before to date";

        private readonly IHistoryFilterSettingsStorage _storage;
        private readonly string _symbolName;
        private HistoryFilterSymbolSettings _settings;

        public HistoryFilterViewModel(ISymbol symbol, IHistoryFilterSettingsStorage storage)
        {
            _storage = storage;
            _symbolName = symbol?.Name;
            // Starts from the storage's current settings for this scope, converted with From, so
            // later edits replace the local value rather than the stored object.
            _settings = HistoryFilterSymbolSettings.From(_symbolName == null ? storage.CurrentAllSymbolsSettings : storage.GetCurrentSettingsForSymbol(_symbolName));
            // Reset goes through Apply like any setter, so the defaults are stored and all
            // properties are notified.
            ResetDefaultCommand = new MobileCommand(() => Apply(HistoryFilterSymbolSettings.Default));
        }

        public string AnalyticScreenId => "HistoryFilter";

        /// <summary>
        /// Each option list holds every value of its enum, in the order Enum.GetValues returns them
        /// (sorted by underlying value).
        /// </summary>
        public IReadOnlyList<HistoryFilterSortByOptions> SortByOptions { get; } = (HistoryFilterSortByOptions[])Enum.GetValues(typeof(HistoryFilterSortByOptions));
        public IReadOnlyList<HistoryFilterSortingType> SortTypeOptions { get; } = (HistoryFilterSortingType[])Enum.GetValues(typeof(HistoryFilterSortingType));
        public IReadOnlyList<HistoryFilterPeriod> PeriodOptions { get; } = (HistoryFilterPeriod[])Enum.GetValues(typeof(HistoryFilterPeriod));

        public HistoryFilterSortByOptions SortBy { get => _settings.SortBy; set => Apply(_settings.With(sortBy: value)); }
        public HistoryFilterSortingType SortingType { get => _settings.SortingType; set => Apply(_settings.With(sortingType: value)); }
        public HistoryFilterPeriod Period { get => _settings.Period; set => Apply(_settings.With(period: value)); }
        public DateTime FromDate { get => _settings.FromDateUtc; set => Apply(_settings.With(fromDateUtc: value)); }
        public DateTime ToDate { get => _settings.ToDateUtc; set => Apply(_settings.With(toDateUtc: value)); }

        public HistoryFilterErrors Errors { get; } = new HistoryFilterErrors();

        public bool IsCustomPeriodControlsAvailable => _settings.Period == HistoryFilterPeriod.CustomRange;

        public IMobileCommand ResetDefaultCommand { get; }

        public bool IsInDefaultState => _settings.IsDefault();

        private void Apply(HistoryFilterSymbolSettings settings)
        {
            _settings = settings;
            // Only a custom range is checked. A start on day 10 with an end on day 5 is invalid,
            // while any other period counts as valid whatever its stored dates are.
            var isRangeValid = settings.Period != HistoryFilterPeriod.CustomRange || settings.FromDateUtc <= settings.ToDateUtc;
            // Clears the error as soon as the range is valid again.
            Errors.Set(nameof(FromDate), isRangeValid ? null : FromDateError);
            // An invalid range stays on screen locally but never reaches storage, so the history
            // keeps the last valid settings.
            if (isRangeValid)
            {
                if (_symbolName == null)
                    _storage.ApplyAllSymbolsSettings(settings);
                else
                    _storage.ApplySettings(settings, _symbolName);
            }
            // A null property name notifies all properties, which covers the derived
            // IsCustomPeriodControlsAvailable and IsInDefaultState.
            RaisePropertyChanged(null);
        }
    }
}
