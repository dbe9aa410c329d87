/*
 * Footer row of the price-alerts list, bound to the list view model rather than to a single alert.
 * It has one cancel-all button: the button's command drives both its click and its enabled state,
 * and a flag on the view model can hide the whole footer.
 */
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
	public class PriceAlertsFooterRecyclerViewHolder : BaseRecyclerViewHolder<IPriceAlertsListViewModel>
	{
		public PriceAlertsFooterRecyclerViewHolder(global::Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		#region BaseRecyclerViewHolder

		protected override void CreateBindings(global::Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IPriceAlertsListViewModel>, IPriceAlertsListViewModel> bindingSet)
		{
			// The visibility binding targets the whole row view, not just the button. With the
			// Gone converter, a false IsCancelAllVisible collapses the footer so that it takes no
			// space in the list.
			bindingSet.BindClickAndEnability(CancelAllButton, vm => vm.CancelAllCommand)
				.BindVisibility(view, vm => vm.IsCancelAllVisible, TrueToVisibleFalseToGoneConverter.Instance);
		}

		protected override void Localize(global::Android.Views.View view)
		{
			base.Localize(view);

			// The caption is static text taken from the localized strings. Only the button's
			// behaviour is bound.
			CancelAllButton.Text = LocalizedStrings.MobileStrings.CancelAll;
		}

		#endregion

		#region UI Elements

		/// <summary>
		/// Found by id through FindViewById on each access rather than cached.
		/// </summary>
		private global::Android.Widget.Button CancelAllButton => FindViewById<global::Android.Widget.Button>(Resource.Id.cancel_all_button);

		#endregion

		public bool DoNotMoveRegion => true;
	}
}
