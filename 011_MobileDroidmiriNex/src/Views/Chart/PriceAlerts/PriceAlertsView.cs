/*
 * Full-screen page that lists the chart's price alerts, with a header, the alert rows and a
 * footer. A progress bar shows while the list is loading. OnLayoutCreated registers a holder for
 * each kind of row. CreateBindings then gives the header the whole view model, the rows the list's
 * Items, and the footer the list view model. Prebind hides the "cannot edit" notification and asks
 * for binding on create.
 */
using Android.Views;

using AndroidX.ConstraintLayout.Widget;

using Core.Binding.BindingContext;

using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.Droid.miriNex.Views.Chart.PriceAlerts
{
	public class PriceAlertsView : BaseFullScreenFragment<IChartPriceAlertsViewModel>
	{
		protected override int LayoutId => 2131427874;

		/// <summary>
		/// These lookups run every time the property is read, so they need the layout to be
		/// inflated.
		/// </summary>
		private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(2131233218);

		private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(2131233190);

		private ConstraintLayout CantEditNotification => FindViewById<ConstraintLayout>(2131233191);

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IChartPriceAlertsViewModel>, IChartPriceAlertsViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The header and the footer get different contexts: the header gets the page view
			// model, the footer gets ListViewModel.
			bindingSet.BindHeaderContext(RecyclerView, vm => vm).BindItemsSource(RecyclerView, vm => vm.ListViewModel.Items).BindFooterContext(RecyclerView, vm => vm.ListViewModel).BindVisibility(ProgressBar, vm => vm.ListViewModel.LoadingStatusViewModel.IsLoading);
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			// Each of the three row kinds gets its own holder creator: header, footer and alert
			// item.
			RecyclerView.SetHeaderViewHolderCreator((itemView, context) => new PriceAlertsHeaderRecyclerViewHolder(itemView, context));
			RecyclerView.SetFooterViewHolderCreator((itemView, context) => new PriceAlertsFooterRecyclerViewHolder(itemView, context));
			RecyclerView.SetViewHolderCreator((itemView, context) => new PriceAlertsRecyclerViewHolder(itemView, context));
		}

		/// <summary>
		/// The base Prebind still runs, but the mode it returns is dropped and OnCreate is returned
		/// instead.
		/// </summary>
		public override BindMode Prebind(IChartPriceAlertsViewModel viewModel)
		{
			base.Prebind(viewModel);
			CantEditNotification.Visibility = ViewStates.Gone;
			return BindMode.OnCreate;
		}
	}
}
