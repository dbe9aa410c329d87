/*
 * Filter screen for the strategy list. The selected options and the three fee sliders start from
 * the storage's current settings. Every change to an option or a slider builds a complete new
 * settings object in Apply and writes it to the storage at once. Apply copies the sorting and
 * search text from the storage, because this screen does not edit them. Reset sets the
 * _isResetting flag so that its nine assignments don't each write settings, then writes once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Common.Domain.ApplicationSettings.Copy.StrategyProviders;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Slider;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter
{
    public interface IStrategyProvidersFilterViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<StrategyProviderAccountType> AccountTypes { get; }
        StrategyProviderAccountType SelectedAccountType { get; set; }
        IReadOnlyList<StrategyAge> StrategyAges { get; }
        StrategyAge SelectedStrategyAge { get; set; }
        IReadOnlyList<StrategyRoi> StrategyRois { get; }
        StrategyRoi SelectedStrategyRoi { get; set; }
        IReadOnlyList<StrategyRoiPeriod> StrategyRoiPeriods { get; }
        StrategyRoiPeriod SelectedStrategyRoiPeriod { get; set; }
        IReadOnlyList<StrategyFollowersAmount> StrategyFollowersAmounts { get; }
        StrategyFollowersAmount SelectedStrategyFollowersAmount { get; set; }
        IReadOnlyList<StrategyFundsInManagement> StrategyFundsInManagements { get; }
        StrategyFundsInManagement SelectedStrategyFundsInManagement { get; set; }
        ISliderViewModel CommissionRateSliderViewModel { get; }
        ISliderViewModel ManagementFeeSliderViewModel { get; }
        ISliderViewModel PerformanceFeeSliderViewModel { get; }
        IMobileCommand ResetFiltersCommand { get; }
    }

    /// <summary>
    /// Edits the strategy list's filter: every change is applied to the settings storage at once;
    /// the fee sliders are upper limits (at their maximum they do not filter).
    /// </summary>
    [Export(typeof(IStrategyProvidersFilterViewModel))]
    public sealed class StrategyProvidersFilterViewModel : NotifyPropertyChangedBase, IStrategyProvidersFilterViewModel
    {
        /// <summary>
        /// Upper ends of the sliders; a slider at its maximum is the "no limit" position, and a
        /// stored 0 opens at this value.
        /// </summary>
        public const decimal MaxCommissionRate = 100m;
        public const decimal MaxManagementFee = 10m;
        public const decimal MaxPerformanceFee = 50m;

        private readonly IStrategyProvidersFilterSettingsStorage _storage;
        private StrategyProviderAccountType _accountType;
        private StrategyAge _age;
        private StrategyRoi _roi;
        private StrategyRoiPeriod _roiPeriod;
        private StrategyFollowersAmount _followersAmount;
        private StrategyFundsInManagement _fundsInManagement;
        /// <summary>
        /// While true, Apply does nothing; only ResetFilters sets it.
        /// </summary>
        private bool _isResetting;

        public StrategyProvidersFilterViewModel(IStrategyProvidersFilterSettingsStorage storage)
        {
            _storage = storage;
            var settings = storage.CurrentSettings;
            _accountType = settings.AccountType;
            _age = settings.Age;
            _roi = settings.Roi;
            _roiPeriod = settings.RoiPeriod;
            _followersAmount = settings.FollowersAmount;
            _fundsInManagement = settings.FundsInManagement;
            // The sliders are created after the option fields are filled, because any later slider
            // change runs Apply, which reads all of them.
            CommissionRateSliderViewModel = CreateSlider(MaxCommissionRate, settings.CommissionRate);
            ManagementFeeSliderViewModel = CreateSlider(MaxManagementFee, settings.ManagementFee);
            PerformanceFeeSliderViewModel = CreateSlider(MaxPerformanceFee, settings.PerformanceFee);
            ResetFiltersCommand = new MobileCommand(ResetFilters);
        }

        public string AnalyticScreenId => "Copy.StrategyProvidersFilter";

        /// <summary>
        /// Enum.GetValues returns every member in order of underlying value, so the choices follow
        /// the enum declaration's values.
        /// </summary>
        public IReadOnlyList<StrategyProviderAccountType> AccountTypes { get; } = Enum.GetValues<StrategyProviderAccountType>();
        public IReadOnlyList<StrategyAge> StrategyAges { get; } = Enum.GetValues<StrategyAge>();
        public IReadOnlyList<StrategyRoi> StrategyRois { get; } = Enum.GetValues<StrategyRoi>();
        public IReadOnlyList<StrategyRoiPeriod> StrategyRoiPeriods { get; } = Enum.GetValues<StrategyRoiPeriod>();
        public IReadOnlyList<StrategyFollowersAmount> StrategyFollowersAmounts { get; } = Enum.GetValues<StrategyFollowersAmount>();
        public IReadOnlyList<StrategyFundsInManagement> StrategyFundsInManagements { get; } = Enum.GetValues<StrategyFundsInManagement>();

        /// <summary>
        /// Set writes to storage only when the value actually changes.
        /// </summary>
        public StrategyProviderAccountType SelectedAccountType { get => _accountType; set => Set(ref _accountType, value); }
        public StrategyAge SelectedStrategyAge { get => _age; set => Set(ref _age, value); }
        public StrategyRoi SelectedStrategyRoi { get => _roi; set => Set(ref _roi, value); }
        public StrategyRoiPeriod SelectedStrategyRoiPeriod { get => _roiPeriod; set => Set(ref _roiPeriod, value); }
        public StrategyFollowersAmount SelectedStrategyFollowersAmount { get => _followersAmount; set => Set(ref _followersAmount, value); }
        public StrategyFundsInManagement SelectedStrategyFundsInManagement { get => _fundsInManagement; set => Set(ref _fundsInManagement, value); }

        public ISliderViewModel CommissionRateSliderViewModel { get; }
        public ISliderViewModel ManagementFeeSliderViewModel { get; }
        public ISliderViewModel PerformanceFeeSliderViewModel { get; }
        public IMobileCommand ResetFiltersCommand { get; }

        private ISliderViewModel CreateSlider(decimal max, decimal value)
        {
            // A stored 0 is shown as the maximum: a management fee of 0 opens the slider at 10.
            var slider = new SliderViewModel(0m, max, value == 0m ? max : value);
            // Any property change on the slider, not just its value, triggers a full write of the
            // settings.
            slider.PropertyChanged += (s, e) => Apply();
            return slider;
        }

        private void Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Re-selecting the current option makes SetProperty report no change, so nothing is
            // written.
            if (SetProperty(ref field, value, propertyName))
                Apply();
        }

        private void Apply()
        {
            if (_isResetting)
                return;
            // Sorting and search text are not edited on this screen, so they are copied from the
            // current settings to avoid wiping them.
            var current = _storage.CurrentSettings;
            // The slider values are written as they are, so a slider at its maximum stores the
            // maximum, not 0.
            _storage.ApplySettings(new ImmutableStrategyProvidersFilterSettings(_accountType, _age, _roi, _roiPeriod, _followersAmount, _fundsInManagement,
                current.SortingType, current.SearchText, CommissionRateSliderViewModel.Value, ManagementFeeSliderViewModel.Value, PerformanceFeeSliderViewModel.Value));
        }

        /// <summary>Back to no filtering: every option at its first value, every fee slider at its maximum.</summary>
        private void ResetFilters()
        {
            // Without the flag, the six option setters and three slider changes would each write a
            // full settings object.
            _isResetting = true;
            // default is each enum's zero value.
            SelectedAccountType = default;
            SelectedStrategyAge = default;
            SelectedStrategyRoi = default;
            SelectedStrategyRoiPeriod = default;
            SelectedStrategyFollowersAmount = default;
            SelectedStrategyFundsInManagement = default;
            CommissionRateSliderViewModel.Value = MaxCommissionRate;
            ManagementFeeSliderViewModel.Value = MaxManagementFee;
            PerformanceFeeSliderViewModel.Value = MaxPerformanceFee;
            _isResetting = false;
            // One write with all reset values; it happens even when nothing was changed.
            Apply();
        }
    }
}
