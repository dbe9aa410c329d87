/*
 * Builds the strategy provider filter screen: six drop-downs, three sliders, and a reset button,
 * each bound to the filter view model. OnLayoutCreated gives every drop-down a converter that
 * turns its value type into display text. CreateBindings connects each drop-down to an options
 * list and a selected value, and gives each slider its own view model as data context. Localize
 * fills in hints and labels from MobileStrings, except the ROI drop-down, which gets a literal
 * hint. The reset button is bound to ResetFiltersCommand, so its enabled state follows that
 * command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.ViewModels.Converters;
using System;


namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List.Filter
{
	public class StrategyProvidersFilterView : BaseFullScreenFragment<IStrategyProvidersFilterViewModel>
	{
		protected override int LayoutId => Resource.Layout.StrategyProvidersFilterView;

		/// <summary>
		/// Like the sliders and button below, each drop-down is looked up with FindViewById on
		/// every access and is not cached.
		/// </summary>
		TextInputLayoutDropDown AccountTypeDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.accountTypeDropDown);
		TextInputLayoutDropDown StrategyAgeDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.strategyAgeDropDown);
		TextInputLayoutDropDown RoiDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.roiDropDown);
		TextInputLayoutDropDown RoiPeriodDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.roiPeriodDropDown);
		TextInputLayoutDropDown FollowersAmountDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.followersAmountDropDown);
		TextInputLayoutDropDown FundsInManagementDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.fundsInManagementDropDown);

		MaterialSlider CommissionRateSlider => FindViewById<MaterialSlider>(Resource.Id.commissionRateSlider);
		MaterialSlider ManagementFeeSlider => FindViewById<MaterialSlider>(Resource.Id.managementFeeSlider);
		MaterialSlider PerformanceFeeSlider => FindViewById<MaterialSlider>(Resource.Id.performanceFeeSlider);

		Button ResetFiltersButton => FindViewById<Button>(Resource.Id.resetFiltersButton);
		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStrategyProvidersFilterViewModel>, IStrategyProvidersFilterViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Each call pairs a drop-down with the view model's list of options and the property
			// holding the chosen option, so both the options shown and the current selection come
			// from the view model.
			bindingSet
				.BindItemsSourceAndSelectedItem(AccountTypeDropDown, vm => vm.AccountTypes, vm => vm.SelectedAccountType)
				.BindItemsSourceAndSelectedItem(StrategyAgeDropDown, vm => vm.StrategyAges, vm => vm.SelectedStrategyAge)
				.BindItemsSourceAndSelectedItem(RoiDropDown, vm => vm.StrategyRois, vm => vm.SelectedStrategyRoi)
				.BindItemsSourceAndSelectedItem(RoiPeriodDropDown, vm => vm.StrategyRoiPeriods, vm => vm.SelectedStrategyRoiPeriod)
				.BindItemsSourceAndSelectedItem(FollowersAmountDropDown, vm => vm.StrategyFollowersAmounts, vm => vm.SelectedStrategyFollowersAmount)
				.BindItemsSourceAndSelectedItem(FundsInManagementDropDown, vm => vm.StrategyFundsInManagements, vm => vm.SelectedStrategyFundsInManagement);
			// Each slider is bound to its own child view model, so the slider's inner bindings
			// resolve against that object instead of the filter view model.
			bindingSet.BindDataContext(CommissionRateSlider, vm => vm.CommissionRateSliderViewModel);
			bindingSet.BindDataContext(ManagementFeeSlider, vm => vm.ManagementFeeSliderViewModel);
			bindingSet.BindDataContext(PerformanceFeeSlider, vm => vm.PerformanceFeeSliderViewModel);

			bindingSet.BindClickAndEnability(ResetFiltersButton, vm => vm.ResetFiltersCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			AccountTypeDropDown.SetHint(MobileStrings.AccountType);
			StrategyAgeDropDown.SetHint(MobileStrings.StrategyAge);
			// This hint is a fixed literal rather than a MobileStrings entry, so it stays the same
			// in every language.
			RoiDropDown.SetHint("ROI %");
			RoiPeriodDropDown.SetHint(MobileStrings.Copy_RoiPeriod);
			FollowersAmountDropDown.SetHint(MobileStrings.Copiers);
			FundsInManagementDropDown.SetHint(MobileStrings.StrategyProvidersFilterView_CopyingCapitalUSD);

			// The sliders take their labels through Text rather than SetHint, unlike the
			// drop-downs.
			CommissionRateSlider.Text = MobileStrings.StrategyProvidersFilterView_VolumeFee_USDPerMil;
			ManagementFeeSlider.Text = MobileStrings.StrategyProvidersFilterView_ManagementFeeWithPercent;
			PerformanceFeeSlider.Text = MobileStrings.StrategyProvidersFilterView_PerformanceFee_PercentFromHighWaterMark;

			ResetFiltersButton.Text = MobileStrings.ResetFilters;
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// The converter's type argument must match the value type of the options bound to that
			// drop-down in CreateBindings, because SetupDropdown infers T from the converter.
			SetupDropdown(AccountTypeDropDown, StrategyProviderAccountTypeToStringConverter.Instance);
			SetupDropdown(StrategyAgeDropDown, StrategyAgeToStringConverter.Instance);
			SetupDropdown(RoiDropDown, StrategyRoiToStringConverter.Instance);
			SetupDropdown(RoiPeriodDropDown, StrategyRoiPeriodToStringConverter.Instance);
			SetupDropdown(FollowersAmountDropDown, StrategyFollowersAmountToStringConverter.Instance);
			SetupDropdown(FundsInManagementDropDown, StrategyFundsInManagementToStringConverter.Instance);
		}

		/// <summary>
		/// Gives a drop-down two ways to produce text from one converter. The first lambda is a
		/// factory that builds each list row as a PlainTextSpinnerItemView, passing through its
		/// four arguments, using s =&gt; s as an identity selector, and formatting with the
		/// converter. The second lambda turns the selected value into the text shown in the field.
		/// For example, with StrategyAgeToStringConverter, a strategy age value shows the same
		/// converted string in its row and in the field once it is chosen.
		/// </summary>
		private static void SetupDropdown<T>(TextInputLayoutDropDown textInputLayoutDropDown, ValueConverter<T, string> converter)
		{
			textInputLayoutDropDown.Setup((h, c, g, id) => PlainTextSpinnerItemView<T, T>.CreateAndInitialize(h, c, g, id, s => s, converter),
				s => converter.Convert(s, null).ToString());
		}
	}
}
