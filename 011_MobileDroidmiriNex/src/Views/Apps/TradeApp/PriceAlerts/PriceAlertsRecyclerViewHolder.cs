/*
 * Row of the price-alerts list, bound to one IPriceAlertViewModel. It shows the symbol name,
 * condition text and price text, a status icon, and a close image that cancels the alert. Each
 * view is found by id through ItemView on every access, and all values come from the view model
 * through the binding set.
 */
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
	public class PriceAlertsRecyclerViewHolder : BaseRecyclerViewHolder<IPriceAlertViewModel>
	{
		public PriceAlertsRecyclerViewHolder(global::Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}
		
		#region BaseRecyclerViewHolder

		protected override void CreateBindings(global::Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IPriceAlertViewModel>, IPriceAlertViewModel> bindingSet)
		{
			// Text fields take strings that are already formatted by the view model, so no
			// converter is needed for them.
			bindingSet
				.BindText(SymbolName, vm => vm.SymbolName)
				.BindText(Condition, vm => vm.ConditionString)
				.BindText(Price, vm => vm.PriceString)
				.BindImageResourceFromId(Status, vm => vm.SymbolStatus.Value.SymbolState, Converters.SymbolStateToImageIdConverter.Instance)
				.BindClickAndEnability(CloseButton, vm => vm.CancelPriceAlertCommand);
		}

		#endregion

		#region UI Element

		private global::Android.Widget.TextView SymbolName => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.text_symbol_name);
		
		private global::Android.Widget.TextView Condition => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.text_condition);

		private global::Android.Widget.TextView Price => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.text_price);

		private global::Android.Widget.ImageView Status => ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.imageView_symbol_status);

		private global::Android.Widget.ImageView CloseButton => ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.imageView_close_button);

		#endregion
	}
}
