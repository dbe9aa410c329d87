/*
 * Header row of the price-alerts list. It has no bindings and only fills three static column
 * captions (symbol, condition and price) during localization.
 */
using Common.Domain.Application;
using Common.Domain.Trade;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
	public class PriceAlertsHeaderRecyclerViewHolder : BaseRecyclerViewHolder
	{
		public PriceAlertsHeaderRecyclerViewHolder(global::Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		#region BaseRecyclerViewHolder

		protected override void Localize(global::Android.Views.View view)
		{
			base.Localize(view);

			// The symbol caption comes from an IBrokerSpecificStringsProvider resolved through
			// RootResolver on each call. The other two captions come from the shared localized
			// strings.
			Symbol.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
			Condition.Text = LocalizedStrings.MobileStrings.PriceAlerts_Condition;
			Price.Text = LocalizedStrings.MobileStrings.Price;
		}

		#endregion

		#region UI Element

		/// <summary>
		/// These lookups go through ItemView and run again on every access.
		/// </summary>
		private global::Android.Widget.TextView Symbol => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.text_symbol_static);

		private global::Android.Widget.TextView Condition => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.text_condition_static);

		private global::Android.Widget.TextView Price => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.text_price_static);

		#endregion
	}
}
