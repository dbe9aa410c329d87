/*
 * Shows the take-profit settings of a symbol in the layout symbol_protection_take_profit_control
 * and binds them to an ISymbolTakeProfitViewModel. CreateBindings ties the whole layout's
 * visibility to IsEnabled. It also binds the pips input with validation, its default value and
 * decimal limit, the estimated price box, and the balance and gross profit texts. Localize sets
 * the header labels and the input hints. Views are found by id on each property access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;
using System.Linq.Expressions;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
	/// <summary>
	/// Register maps this managed class to the given Java type name, which Android uses when the
	/// class is named in XML layouts.
	/// </summary>
	[Register("ctrader.SymbolTakeProfitControlLazyContent")]
	public sealed class SymbolTakeProfitControlLazyContent : BindableView<SymbolTakeProfitControlLazyContent, ISymbolTakeProfitViewModel>
	{
		#region Constructors

		public SymbolTakeProfitControlLazyContent(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		#endregion
		#region Properties

		/// <summary>
		/// This class returns SixthPriority as its inflate priority to the BindableView base.
		/// </summary>
		public override InflatePriority InflatePriority => InflatePriority.SixthPriority;

		protected override int LayoutId => Resource.Layout.symbol_protection_take_profit_control;

		#endregion
		#region Methods

		protected override void CreateBindings(BindingDescriptionSet<SymbolTakeProfitControlLazyContent, ISymbolTakeProfitViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// IsEnabled hides the entire root layout rather than an inner container. The pips
			// validation is registered under the name "PipsValue". The estimated price is written
			// with decimal?.ToString(), so a null value shows an empty field. Balance percent and
			// gross profit are bound without converters.
			bindingSet.BindVisibility(RootConstraintLayout, vm => vm.IsEnabled)
					  .BindWithValidation(IncrementableNumericControl, "PipsValue", vm => vm.PipsValue)
					  .BindProperty(IncrementableNumericControl, v => v.DefaultValue, vm => vm.PipsDefaultValue)
					  .BindProperty(IncrementableNumericControl, v => v.MaxDigitsAfterDot, vm => vm.DigitsInfoViewModel.Value.PointDigits)
					  .BindOneWay(EstimatedPriceTextInputEditText, (TextInputEditText v, decimal? value) => v.Text = value.ToString(), vm => vm.EstimatedPriceViewModel.Value)
					  .BindText(BalanceTextView, vm => vm.BalancePercent.Value)
					  .BindText(ProfitTextView, vm => vm.GrossProfit);
		}

		protected override void Localize()
		{
			base.Localize();
			// The headers are the localized words with a colon appended, for example the Balance
			// string followed by ":".
			BalanceHeaderTextView.Text = MobileStrings.Balance + ":";
			ProfitHeaderTextView.Text = MobileStrings.Protection_GrossProfit + ":";
			EstimatedPriceTextInputLayout.Hint = MobileStrings.EstimatedPriceShort;
			// This hint is resolved through RootResolver each time Localize runs.
			IncrementableNumericControl.Hint = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Each property calls FindViewById on every access, so it returns whatever view the
		/// inflated layout holds for that id.
		/// </summary>
		private TextInputEditText EstimatedPriceTextInputEditText => FindViewById<TextInputEditText>(Resource.Id.symbol_protection_take_profit_control_estimated_price_edit_text);

		private TextView ProfitHeaderTextView => FindViewById<TextView>(Resource.Id.symbol_protection_take_profit_control_profit_header_text_view);

		private TextView BalanceHeaderTextView => FindViewById<TextView>(Resource.Id.symbol_protection_take_profit_control_balance_header_text_view);

		private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.symbol_protection_take_profit_control_balance_value_text_view);

		private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.symbol_protection_take_profit_control_profit_value_text_view);

		private TextInputLayout EstimatedPriceTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.symbol_protection_take_profit_control_estimated_price_text_input_layout);

		private View RootConstraintLayout => FindViewById(Resource.Id.symbol_protection_take_profit_control_layout);

		private MaterialIncrementableNumericControl IncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.symbol_protection_take_profit_control_pips_text_input_layout);

		#endregion
	}
}
