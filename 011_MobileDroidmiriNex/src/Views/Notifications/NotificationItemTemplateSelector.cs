/*
 * Maps notification items to one of two recycler row kinds and supplies the matching layout and
 * holder factory for each. GetItemViewType picks an id, and GetItemLayoutId and
 * GetViewHolderCreator must accept the same two ids, so adding a kind means extending all three
 * methods.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using System;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public class NotificationItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These are the row-kind ids; the two values must stay distinct because both switches
        /// branch on them.
        /// </summary>
        private const int NotificationsQueueViewModelItem = 1;
        private const int AggregatedTradingNotificationViewModelItem = 2;

        public int GetItemViewType(object item)
        {
            // Only instances of the AggregatedTradingNotificationViewModel class or its subclasses
            // get the aggregated row; every other object, including null, falls through to the
            // queue row.
            if (item is AggregatedTradingNotificationViewModel) return AggregatedTradingNotificationViewModelItem;
            return NotificationsQueueViewModelItem;
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case NotificationsQueueViewModelItem:
                    return NotificationsRecyclerViewHolder.LayoutId;
                case AggregatedTradingNotificationViewModelItem:
                    return AggregatedTradingNotificationsRecyclerViewHolder.LayoutId;
                default:
                    // Any id other than the two constants throws here and in GetViewHolderCreator.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case NotificationsQueueViewModelItem:
                    return CreateNotificationsQueueViewHolder;
                case AggregatedTradingNotificationViewModelItem:
                    return CreateAggregatedTradingNotificationViewHolder;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static MvxRecyclerViewHolder CreateNotificationsQueueViewHolder(View view, IMvxAndroidBindingContext ctx)
            => new NotificationsRecyclerViewHolder(view, ctx);

        private static MvxRecyclerViewHolder CreateAggregatedTradingNotificationViewHolder(View view, IMvxAndroidBindingContext ctx)
            => new AggregatedTradingNotificationsRecyclerViewHolder(view, ctx);
    }
}
