/*
 * Presents the filter screen for the strategy providers list, where six spinners pick option
 * values and three sliders cover fees. Each spinner takes its option list and its selected value
 * from the view model. The same to-string converter is used for the selected-value binding and, in
 * OnLayoutCreated, for the adapter's rows. Each slider is driven by a child view model of its own,
 * and the reset control is bound to the view model's reset command. Localize supplies the spinner
 * hints, the slider captions and the reset label.
 */
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Core.Binding;
using Core.BrokerConfiguration.Collections;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Controls.List.Item;
using Mobile.ViewModels.Controls.Slider;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// The class declares no fields; every filter value lives in the bound
    /// IStrategyProvidersFilterViewModel, and this fragment only finds widgets, binds them and sets
    /// their text.
    /// </summary>
    public class StrategyProvidersFilterView :
        BaseFullScreenFragment<IStrategyProvidersFilterViewModel>
    {
        #region Widgets

        /// <summary>
        /// Like the other widget properties, this one calls FindViewById again on each access, so
        /// CreateBindings, Localize and OnLayoutCreated each do their own lookup in the inflated
        /// layout.
        /// </summary>
        private MaterialSpinner AccountTypeSpinner => FindViewById<MaterialSpinner>(Resource.Id.strategyProvidersFilterView_accountTypeSpinner);

        private MaterialSpinner StrategyAgeSpinner => FindViewById<MaterialSpinner>(Resource.Id.strategyProvidersFilterView_strategyAgeSpinner);

        private MaterialSpinner RoiSpinner => FindViewById<MaterialSpinner>(Resource.Id.strategyProvidersFilterView_roiSpinner);

        private MaterialSpinner RoiPeriodSpinner => FindViewById<MaterialSpinner>(Resource.Id.strategyProvidersFilterView_roiPeriodSpinner);

        private MaterialSpinner FollowersAmountSpinner => FindViewById<MaterialSpinner>(Resource.Id.strategyProvidersFilterView_followersAmountSpinner);

        private MaterialSpinner FundsInManagementSpinner => FindViewById<MaterialSpinner>(Resource.Id.strategyProvidersFilterView_fundsInManagementSpinner);
        /// <summary>
        /// The sliders are not bound property by property; each one receives a whole slider view
        /// model as its data context in CreateBindings.
        /// </summary>
        private MaterialSlider CommissionRateSlider => FindViewById<MaterialSlider>(Resource.Id.strategyProvidersFilterView_commissionRateSlider);

        private MaterialSlider ManagementFeeSlider => FindViewById<MaterialSlider>(Resource.Id.strategyProvidersFilterView_managementFeeSlider);

        private MaterialSlider PerformanceFeeSlider => FindViewById<MaterialSlider>(Resource.Id.strategyProvidersFilterView_performanceFeeSlider);

        /// <summary>
        /// The bound reset target is the ConstraintLayout container, and its caption lives in the
        /// separate ResetFiltersButtonText view.
        /// </summary>
        private ConstraintLayout ResetFiltersButton => FindViewById<ConstraintLayout>(Resource.Id.strategyProvidersFilterView_resetFiltersButton);

        private Android.Widget.TextView ResetFiltersButtonText => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProvidersFilterView_resetFiltersButtonText);
        #endregion

        protected override int LayoutId => Resource.Layout.strategy_providers_filter_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProvidersFilterViewModel>, IStrategyProvidersFilterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each spinner gets two chained bindings: ItemsSource to the option collection, and
            // Text to the selected option formatted by the converter for that option type. If an
            // option type changes, its converter must change here and in OnLayoutCreated together,
            // or the field and the dropdown rows will format values differently.
            bindingSet.BindProperty(AccountTypeSpinner, v => v.ItemsSource, (IStrategyProvidersFilterViewModel vm) => vm.AccountTypes)
                .BindProperty(AccountTypeSpinner, v => v.Text, (IStrategyProvidersFilterViewModel vm) => vm.SelectedAccountType, StrategyProviderAccountTypeToStringConverter.Instance);

            bindingSet.BindProperty(StrategyAgeSpinner, v => v.ItemsSource, (IStrategyProvidersFilterViewModel vm) => vm.StrategyAges)
                .BindProperty(StrategyAgeSpinner, v => v.Text, (IStrategyProvidersFilterViewModel vm) => vm.SelectedStrategyAge, StrategyAgeToStringConverter.Instance);

            bindingSet.BindProperty(RoiSpinner, v => v.ItemsSource, (IStrategyProvidersFilterViewModel vm) => vm.StrategyRois)
                .BindProperty(RoiSpinner, v => v.Text, (IStrategyProvidersFilterViewModel vm) => vm.SelectedStrategyRoi, StrategyRoiToStringConverter.Instance);

            bindingSet.BindProperty(RoiPeriodSpinner, v => v.ItemsSource, (IStrategyProvidersFilterViewModel vm) => vm.StrategyRoiPeriods)
                .BindProperty(RoiPeriodSpinner, v => v.Text, (IStrategyProvidersFilterViewModel vm) => vm.SelectedStrategyRoiPeriod, StrategyRoiPeriodToStringConverter.Instance);

            bindingSet.BindProperty(FollowersAmountSpinner, v => v.ItemsSource, (IStrategyProvidersFilterViewModel vm) => vm.StrategyFollowersAmounts)
                .BindProperty(FollowersAmountSpinner, v => v.Text, (IStrategyProvidersFilterViewModel vm) => vm.SelectedStrategyFollowersAmount, StrategyFollowersAmountToStringConverter.Instance);

            bindingSet.BindProperty(FundsInManagementSpinner, v => v.ItemsSource, (IStrategyProvidersFilterViewModel vm) => vm.StrategyFundsInManagements)
                .BindProperty(FundsInManagementSpinner, v => v.Text, (IStrategyProvidersFilterViewModel vm) => vm.SelectedStrategyFundsInManagement, StrategyFundsInManagementToStringConverter.Instance);

            // Setting the data context hands each slider its matching child view model, such as
            // CommissionRateSliderViewModel, so the slider is driven by that object and not by
            // properties on the filter view model.
            bindingSet.BindDataContext(CommissionRateSlider, (IStrategyProvidersFilterViewModel vm) => vm.CommissionRateSliderViewModel);
            bindingSet.BindDataContext(ManagementFeeSlider, (IStrategyProvidersFilterViewModel vm) => vm.ManagementFeeSliderViewModel);
            bindingSet.BindDataContext(PerformanceFeeSlider, (IStrategyProvidersFilterViewModel vm) => vm.PerformanceFeeSliderViewModel);

            // ResetFiltersCommand is bound to the container layout through BindClickAndEnability,
            // not to the caption text view.
            bindingSet
                .BindClickAndEnability(ResetFiltersButton, (IStrategyProvidersFilterViewModel vm) => vm.ResetFiltersCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The spinners take their captions as Hint because their Text property is already
            // bound to the selected value in CreateBindings. The ROI hint is a literal string,
            // while the others come from MobileStrings.
            AccountTypeSpinner.Hint = Mobile.LocalizedStrings.MobileStrings.AccountType;
            StrategyAgeSpinner.Hint = Mobile.LocalizedStrings.MobileStrings.StrategyAge;
            RoiSpinner.Hint = "ROI %";
            RoiPeriodSpinner.Hint = Mobile.LocalizedStrings.MobileStrings.Copy_RoiPeriod;
            FollowersAmountSpinner.Hint = Mobile.LocalizedStrings.MobileStrings.Copiers;
            FundsInManagementSpinner.Hint = Mobile.LocalizedStrings.MobileStrings.StrategyProvidersFilterView_CopyingCapitalUSD;

            // The sliders take their captions through Text, because their values come from the
            // bound slider view models and not from Text.
            CommissionRateSlider.Text = Mobile.LocalizedStrings.MobileStrings.StrategyProvidersFilterView_VolumeFee_USDPerMil;
            ManagementFeeSlider.Text = Mobile.LocalizedStrings.MobileStrings.StrategyProvidersFilterView_ManagementFeeWithPercent;
            PerformanceFeeSlider.Text = Mobile.LocalizedStrings.MobileStrings.StrategyProvidersFilterView_PerformanceFee_PercentFromHighWaterMark;

            ResetFiltersButtonText.Text = Mobile.LocalizedStrings.MobileStrings.ResetFilters;
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Each adapter gets the same converter instance that its spinner's Text binding uses,
            // so the dropdown rows and the selected value look the same. This setup runs only
            // after base.OnLayoutCreated has returned.
            AccountTypeSpinner.Adapter.SetPlainTextItemView(StrategyProviderAccountTypeToStringConverter.Instance);
            StrategyAgeSpinner.Adapter.SetPlainTextItemView(StrategyAgeToStringConverter.Instance);
            RoiSpinner.Adapter.SetPlainTextItemView(StrategyRoiToStringConverter.Instance);
            RoiPeriodSpinner.Adapter.SetPlainTextItemView(StrategyRoiPeriodToStringConverter.Instance);
            FollowersAmountSpinner.Adapter.SetPlainTextItemView(StrategyFollowersAmountToStringConverter.Instance);
            FundsInManagementSpinner.Adapter.SetPlainTextItemView(StrategyFundsInManagementToStringConverter.Instance);
        }
    }
}
