/*
 * Abstract tab fragment that shows a price alert list in a recycler view, with a header, a footer,
 * a loading spinner and a notice banner. CreateBindings connects the view model's ListViewModel to
 * the recycler's header, footer and items. It also ties the spinner to the loading status and the
 * banner to TabInfoMessage. OnLayoutCreated registers the factories that build each kind of row,
 * so concrete tabs only need to pick the view model type.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    public abstract class PriceAlertsTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, IPriceAlertsTabViewModel
    {
        protected override int LayoutId => Resource.Layout.price_alerts_tab_view;

        /// <summary>
        /// These properties look the control up each time they are read; nothing is cached.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.price_alerts_progress_bar);
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.alerts_recyclerview);
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout CantEditNotification => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.unavailable_alerts_notification);
        private Android.Widget.TextView CantEditNotificationText => FindViewById<Android.Widget.TextView>(Resource.Id.unavailable_alerts_notification_textview);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The header and footer both get the whole ListViewModel as context, while each row
            // gets one element of Items.
            bindingSet.BindHeaderContext(RecyclerView, vm => vm.ListViewModel)
                .BindItemsSource(RecyclerView, vm => vm.ListViewModel.Items)
                .BindFooterContext(RecyclerView, vm => vm.ListViewModel)
                .BindVisibility(ProgressBar, vm => vm.ListViewModel.LoadingStatusViewModel.IsLoading);

            bindingSet.BindText(CantEditNotificationText, vm => vm.TabInfoMessage);
            // The banner's visibility comes from whether the message is null or empty, passed
            // through ToInvertedViewState; the text binding above fills it with the same message.
            bindingSet.BindOneWay(CantEditNotification, (v, message) => v.Visibility = string.IsNullOrEmpty(message).ToInvertedViewState(),
                vm => vm.TabInfoMessage);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Three creators are registered, one each for header, footer and plain rows, matching
            // the three contexts bound in CreateBindings.
            RecyclerView.SetHeaderViewHolderCreator((itemView, context) => new PriceAlertsHeaderRecyclerViewHolder(itemView, context));
            RecyclerView.SetFooterViewHolderCreator((itemView, context) => new PriceAlertsFooterRecyclerViewHolder(itemView, context));
            RecyclerView.SetViewHolderCreator((itemView, context) => new PriceAlertsRecyclerViewHolder(itemView, context));
        }
    }
}
