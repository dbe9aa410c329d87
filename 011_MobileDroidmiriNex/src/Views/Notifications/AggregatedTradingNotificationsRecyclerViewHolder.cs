/*
 * Binds a recycler row that summarises grouped trading notifications: a count of filled orders and
 * a count of errors, each in its own block, plus the title and description of the first
 * notification. CreateBindings wires every view to the item's view model. The static LayoutId lets
 * NotificationItemTemplateSelector inflate this row for aggregated items.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public sealed class AggregatedTradingNotificationsRecyclerViewHolder
        : BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>
    {
        public AggregatedTradingNotificationsRecyclerViewHolder(
            View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// Static so the template selector can read the layout before any holder exists; it returns
        /// this id for the aggregated view type.
        /// </summary>
        public static int LayoutId => Resource.Layout.trading_notification_aggregate_layout;

        protected override void CreateBindings(
            View view, BindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>,
                IAggregatedTradingNotificationViewModel> bindingSet)
        {
            // Each count block is shown only when its flag is true and collapsed otherwise, and
            // its count is formatted into a localized string. The whole row is the click target
            // for the close command, and its enabled state follows that command. The two layouts
            // share HasMultipleNotifications, one bound directly and one inverted. When the flag
            // is true the aggregated layout shows and the single layout hides, and the reverse
            // happens when it is false.
            bindingSet
                .BindVisibility(OrdersView,
                    vm => vm.HasSucceededOrders,
                    TrueToVisibleFalseToGoneConverter.Instance)
                .BindText(OrdersTextView,
                    vm => vm.SucceededOrdersCount,
                    StringFormatConverter.Instance, MobileStrings.TradingNotification_OrdersFilled)
                .BindVisibility(ErrorsView,
                    vm => vm.HasErrors,
                    TrueToVisibleFalseToGoneConverter.Instance)
                .BindText(ErrorsTextView,
                    vm => vm.ErrorsCount,
                    StringFormatConverter.Instance, MobileStrings.TradingNotification_Errors)
                .BindClickAndEnability(ItemView, vm => vm.CloseCommand)
                .BindVisibility(AggregatedNotificationsLayout,
                    vm => vm.HasMultipleNotifications)
                .BindInvertedVisibility(SingleNotificationLayout,
                    vm => vm.HasMultipleNotifications)
                .BindText(TitleTextView, vm => vm.FirstNotification.Caption)
                .BindText(DescriptionTextView, vm => vm.FirstNotification.Description);
        }

        /// <summary>
        /// Each of these properties runs FindViewById on every access, and nothing is cached
        /// between calls.
        /// </summary>
        private LinearLayout OrdersView => FindViewById<LinearLayout>(Resource.Id.ordersView);

        private TextView OrdersTextView => FindViewById<TextView>(Resource.Id.ordersTextView);

        private LinearLayout ErrorsView => FindViewById<LinearLayout>(Resource.Id.errorsView);

        private TextView ErrorsTextView => FindViewById<TextView>(Resource.Id.errorsTextView);

        private View SingleNotificationLayout => FindViewById<View>(Resource.Id.singleNotificationLayout);

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.notificationDescriptionTextView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.notificationTitleTextView);

        private LinearLayout AggregatedNotificationsLayout => FindViewById<LinearLayout>(Resource.Id.aggregatedNotificationsView);
    }
}
