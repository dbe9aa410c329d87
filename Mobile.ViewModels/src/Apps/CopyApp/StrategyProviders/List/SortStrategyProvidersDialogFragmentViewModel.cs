/*
 * Sort dialog for the strategy list: there is one item per sorting type, and each item's selected
 * state is read live from the filter settings storage. Selecting an item rewrites the current
 * settings with only the sorting type changed, passes them to ApplySorting and closes the dialog.
 * Cancel closes it without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ApplicationSettings.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>A sorting choice of the sort dialog.</summary>
    public interface ISortingTypeItemViewModel
    {
        StrategyProvidersSortingType SortingType { get; }
        string Title { get; }
        bool IsSelected { get; }
        IMobileCommand SelectCommand { get; }
    }

    public interface ISortStrategyProvidersDialogFragmentViewModel : IDialogViewModel
    {
        IReadOnlyList<ISortingTypeItemViewModel> Items { get; }
        IMobileCommand CancelCommand { get; }
    }

    /// <summary>Chooses how the strategy list is sorted; the choice is applied to the filter settings and the dialog closes.</summary>
    [Export(typeof(SortStrategyProvidersDialogFragmentViewModel))]
    public sealed class SortStrategyProvidersDialogFragmentViewModel : NotifyPropertyChangedBase, ISortStrategyProvidersDialogFragmentViewModel
    {
        private readonly IStrategyProvidersFilterSettingsStorage _storage;
        private readonly INavigationService _navigationService;

        public SortStrategyProvidersDialogFragmentViewModel(IStrategyProvidersFilterSettingsStorage storage, INavigationService navigationService)
        {
            _storage = storage;
            _navigationService = navigationService;
            // Materialised once, in enum order; each item holds the dialog so it can read the
            // current sorting and call Select.
            Items = Enum.GetValues<StrategyProvidersSortingType>().Select(t => (ISortingTypeItemViewModel)new SortingTypeItemViewModel(t, this)).ToList();
            CancelCommand = new MobileCommand(navigationService.GoBack);
        }

        public string AnalyticScreenId => "Copy.SortStrategyProviders";
        public IReadOnlyList<ISortingTypeItemViewModel> Items { get; }
        public IMobileCommand CancelCommand { get; }
        /// <summary>
        /// Read from storage on each access rather than cached, so the items reflect changes made
        /// elsewhere.
        /// </summary>
        public StrategyProvidersSortingType SelectedSortingType => _storage.CurrentSettings.SortingType;

        private void Select(StrategyProvidersSortingType sortingType)
        {
            var s = _storage.CurrentSettings;
            // Every field except the sorting type is copied from the current settings, so filters
            // and search text survive the change.
            _storage.ApplySorting(new ImmutableStrategyProvidersFilterSettings(s.AccountType, s.Age, s.Roi, s.RoiPeriod, s.FollowersAmount, s.FundsInManagement,
                sortingType, s.SearchText, s.CommissionRate, s.ManagementFee, s.PerformanceFee));
            // The dialog closes right after the choice is applied; choosing the current sorting
            // still writes and closes.
            _navigationService.GoBack();
        }

        private sealed class SortingTypeItemViewModel : ISortingTypeItemViewModel
        {
            private readonly SortStrategyProvidersDialogFragmentViewModel _owner;

            public SortingTypeItemViewModel(StrategyProvidersSortingType sortingType, SortStrategyProvidersDialogFragmentViewModel owner)
            {
                SortingType = sortingType;
                _owner = owner;
                // Each item captures its own sorting type, so the command always applies that
                // value.
                SelectCommand = new MobileCommand(() => owner.Select(sortingType));
            }

            public StrategyProvidersSortingType SortingType { get; }
            /// <summary>
            /// The enum member's name is shown as is, not a localized string.
            /// </summary>
            public string Title => SortingType.ToString();
            /// <summary>
            /// Computed on every read, and the item raises no change notification.
            /// </summary>
            public bool IsSelected => _owner.SelectedSortingType == SortingType;
            public IMobileCommand SelectCommand { get; }
        }
    }
}
