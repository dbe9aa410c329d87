/*
 * Lets the user choose how trade history is sorted, which sort type applies and over what period,
 * with From and To dates that appear only for a custom period. The dropdowns get their item views
 * and text converters in OnLayoutCreated and their hints in Localize. CreateBindings ties every
 * control to the view model: selections and dates flow both ways, while validation errors and
 * visibility flow from the view model to the views. The reset button runs the view model's reset
 * command and is hidden while the filter is in its default state.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Android.Widget;
using Common.Domain.Trade.History;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.DateAndTime;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Validation;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;

using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryFilterView : BaseFullScreenFragment<IHistoryFilterViewModel>
	{
		 /// <summary>
		 /// Each control property calls FindViewById again on every access, so the views are looked
		 /// up fresh each time.
		 /// </summary>
		 TextInputLayoutDropDown SortByMaterialTextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(2131232580);

		 TextInputLayoutDropDown TypeMaterialTextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(2131232582);

		 TextInputLayoutDropDown PeriodMaterialTextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(2131232577);

		 MaterialDateButton FromMaterialDateButton => FindViewById<MaterialDateButton>(2131232576);

		 MaterialDateButton ToMaterialDateButton => FindViewById<MaterialDateButton>(2131232581);

		 Button ResetDefaultButton => FindViewById<Button>(2131232578);

		 protected override int LayoutId => 2131427699;

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IHistoryFilterViewModel>, IHistoryFilterViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// Each date button has two bindings to the same property: a one-way one that formats
			// the shown text, and a two-way one on Date that writes the user's pick back. Errors
			// are read by the keys "FromDate" and "ToDate", so those keys must match what the view
			// model's validation stores. The reset button uses inverted visibility, so it shows
			// only while IsInDefaultState is false.
			bindingSet.BindItemsSourceAndSelectedItem(SortByMaterialTextInputLayoutDropDown, (IHistoryFilterViewModel vm) => vm.SortByOptions, (IHistoryFilterViewModel vm) => vm.SortBy)
				.BindItemsSourceAndSelectedItem(TypeMaterialTextInputLayoutDropDown, (IHistoryFilterViewModel vm) => vm.SortTypeOptions, (IHistoryFilterViewModel vm) => vm.SortingType)
				.BindItemsSourceAndSelectedItem(PeriodMaterialTextInputLayoutDropDown, (IHistoryFilterViewModel vm) => vm.PeriodOptions, (IHistoryFilterViewModel vm) => vm.Period)
				.BindOneWay(FromMaterialDateButton, SetDateText, (IHistoryFilterViewModel vm) => vm.FromDate)
				.BindProperty(FromMaterialDateButton, (MaterialDateButton v) => v.Date, (IHistoryFilterViewModel vm) => vm.FromDate, BindingMode.TwoWay)
				.BindOneWay(ToMaterialDateButton, SetDateText, (IHistoryFilterViewModel vm) => vm.ToDate)
				.BindProperty(ToMaterialDateButton, (MaterialDateButton v) => v.Date, (IHistoryFilterViewModel vm) => vm.ToDate, BindingMode.TwoWay)
				.BindOneWay(FromMaterialDateButton, SetError, (IHistoryFilterViewModel vm) => vm.Errors["FromDate"])
				.BindOneWay(ToMaterialDateButton, SetError, (IHistoryFilterViewModel vm) => vm.Errors["ToDate"])
				.BindVisibility(FromMaterialDateButton, (IHistoryFilterViewModel vm) => vm.IsCustomPeriodControlsAvailable)
				.BindVisibility(ToMaterialDateButton, (IHistoryFilterViewModel vm) => vm.IsCustomPeriodControlsAvailable)
				.BindClick(ResetDefaultButton, (IHistoryFilterViewModel vm) => vm.ResetDefaultCommand)
				.BindInvertedVisibility(ResetDefaultButton, (IHistoryFilterViewModel vm) => vm.IsInDefaultState);
		}

		/// <summary>
		/// Passes the validation message straight to the button, so a null message clears the error
		/// shown.
		/// </summary>
		private static void SetError(MaterialDateButton v, string value)
		{
			v.Error = value;
		}

		/// <summary>
		/// Shows the date day first, then month, then a four-digit year, separated by slashes,
		/// whatever the device locale.
		/// </summary>
		private static void SetDateText(MaterialDateButton button, DateTime value)
		{
			button.SetDateText("{0:dd/MM/yyyy}".Format(value));
		}
		
		/// <summary>
		/// Only hints and the button label are set here; the dropdown item text comes from the
		/// converters given in OnLayoutCreated.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);
			SortByMaterialTextInputLayoutDropDown.SetHint(MobileStrings.SortBy);
			TypeMaterialTextInputLayoutDropDown.SetHint(MobileStrings.Type);
			PeriodMaterialTextInputLayoutDropDown.SetHint(MobileStrings.Period);
			ResetDefaultButton.Text = MobileStrings.ResetFilters;
			FromMaterialDateButton.SetHint(MobileStrings.From);
			ToMaterialDateButton.SetHint(MobileStrings.To);
		}

		/// <summary>
		/// Each dropdown gets the converter matching its option type, and both date buttons are put
		/// into calendar date-picking mode.
		/// </summary>
		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			SetupDropdown(SortByMaterialTextInputLayoutDropDown, HistoryFilterSortByOptionsToStringConverter.Instance);
			SetupDropdown(TypeMaterialTextInputLayoutDropDown, HistoryFilterSortTypeToStringConverter.Instance);
			SetupDropdown(PeriodMaterialTextInputLayoutDropDown, HistoryFilterPeriodToStringConverter.Instance);
			FromMaterialDateButton.Mode = DateTimeSelectionKind.DateCalendar;
			ToMaterialDateButton.Mode = DateTimeSelectionKind.DateCalendar;
		}

		/// <summary>
		/// Builds each dropdown row as a plain text item that keeps the option itself as its value
		/// (identity selector) and shows it through the converter. The second delegate turns the
		/// selected object into the field's text by passing it to the same converter with a null
		/// parameter and calling ToString on the result.
		/// </summary>
		private static void SetupDropdown<T>(TextInputLayoutDropDown textInputLayoutDropDown, Core.Binding.Converters.ValueConverter<T, string> converter)
		{
			textInputLayoutDropDown.Setup((IMvxLayoutInflaterHolder inflater, object dataContext, ViewGroup parent, int layoutId) => PlainTextSpinnerItemView<T, T>.CreateAndInitialize(inflater, dataContext, parent, layoutId, (T s) => s, converter), (object s) => converter.Convert(s, null).ToString());
		}
    }
}
