/*
 * Provides an abstract Android control that edits one position protection, such as a take-profit
 * or stop-loss level, from the layout take_profit_stop_loss_control. Localize fills the texts: the
 * subclass's Title labels the checkbox, and the two numeric inputs get their hints. CreateBindings
 * then ties the checkbox, the price and pips inputs, and three read-only text views to the view
 * model. Every view is looked up by id from the inflated layout, so both methods work only once
 * that layout is present.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using Common.Domain.Symbols;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
	/// <summary>
	/// TView must be the concrete subclass itself, so the binding set passed to CreateBindings is
	/// typed to that subclass and its view model.
	/// </summary>
	public abstract class ModifyPositionProtectionControlBase<TView, TViewModel> : BindableView<TView, TViewModel>
		where TView : ModifyPositionProtectionControlBase<TView, TViewModel>
		where TViewModel : class, IModifyPositionProtectionViewModel
	{
		#region Properties

		/// <summary>
		/// Each subclass supplies this text, and Localize puts it on the enable checkbox.
		/// </summary>
		protected abstract string Title { get; }

		protected override int LayoutId => Resource.Layout.take_profit_stop_loss_control;

		#endregion
		#region Constructors

		protected ModifyPositionProtectionControlBase(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		#endregion
		#region Methods

		protected override void Localize()
		{
			base.Localize();
			IsEnabledCheckBox.Text = Title;
			// The pips hint comes from the broker-specific strings service, resolved on every
			// Localize call, while the price hint is a fixed localized string.
			PipsMaterialIncrementableNumericControl.Hint = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
			PriceMaterialIncrementableNumericControl.Hint = MobileStrings.Price;
		}

		protected override void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// The checkbox and the content container's visibility both follow IsEnabled, so
			// unchecking hides the inputs. Each input's decimal limit comes from the digits info:
			// Digits for price, PointDigits for pips. Price validation also receives PipSize.
			// Balance percent goes through its own converter. Profit and estimated distance are
			// formatted into localized templates whose names end in _0.
			bindingSet.BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled)
					  .BindVisibility(ContentContainer, vm => vm.IsEnabled)
					  .BindOneWay(PriceMaterialIncrementableNumericControl, (MaterialIncrementableNumericControl v, int value) => v.MaxDigitsAfterDot = value, vm => vm.DigitsInfoViewModel.Value.Digits)
					  .BindWithValidation(PriceMaterialIncrementableNumericControl, vm => vm.Price, null, vm => vm.DigitsInfoViewModel.Value.PipSize)
					  .BindWithValidation(PipsMaterialIncrementableNumericControl, vm => vm.PipsValue)
					  .BindOneWay(PipsMaterialIncrementableNumericControl, (MaterialIncrementableNumericControl v, int value) => v.MaxDigitsAfterDot = value, vm => vm.DigitsInfoViewModel.Value.PointDigits)
					  .BindProperty(PipsMaterialIncrementableNumericControl, v => v.DefaultValue, vm => vm.PipsDefaultValue)
					  .BindText(BalanceTextView, vm => vm.BalancePercent.Value, (ValueConverter<decimal?, string>)BalancePercentConverter.Instance)
					  .BindText(ProfitTextView, vm => vm.Profit.Value, (ValueConverter<object, string>)StringFormatConverter.Instance, MobileStrings.Protection_GrossProfit_0)
					  .BindText(EstimatedDistanceTextView, vm => vm.EstimatedDistance.Value, (ValueConverter<object, string>)StringFormatConverter.Instance, MobileStrings.Protection_EstimatedDistanceShort_0);
		}

		#endregion
		#region Properties

		/// <summary>
		/// These properties call FindViewById on each access and keep no cached reference.
		/// </summary>
		private MaterialIncrementableNumericControl PipsMaterialIncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.take_profit_stop_loss_control_pips_text_input_layout);

		private MaterialIncrementableNumericControl PriceMaterialIncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.take_profit_stop_loss_control_price_text_input_layout);

		private View ContentContainer => FindViewById(Resource.Id.take_profit_stop_loss_control_content_container);

		private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.take_profit_stop_loss_control_balance_value_text_view);

		private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.take_profit_stop_loss_control_profit_value_text_view);

		private TextView EstimatedDistanceTextView => FindViewById<TextView>(Resource.Id.take_profit_stop_loss_control_estimated_distance_text_view);

		/// <summary>
		/// This lookup is protected, unlike the others, so subclasses can reach the checkbox.
		/// </summary>
		protected CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.take_profit_stop_loss_control_is_enabled_check_box);

		#endregion
	}
}
