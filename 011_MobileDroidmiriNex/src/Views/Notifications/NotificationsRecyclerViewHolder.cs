/*
 * Shows one queued notification as a list row. The row displays the caption and description of the
 * queue's current notification, and tapping it runs the queue's close command. The text views are
 * bound once, through the base holder's binding set.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    /// <summary>
    /// Row holder bound to the whole notification queue rather than to a single notification. Its
    /// text follows whatever CurrentNotification the queue currently exposes.
    /// </summary>
    public sealed class NotificationsRecyclerViewHolder : BaseRecyclerViewHolder<INotificationsQueueViewModel>
    {
        public NotificationsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// The `new` modifier hides the base holder's static LayoutId, so callers must name this
        /// class to get the notification layout.
        /// </summary>
        public new static int LayoutId => Resource.Layout.item_notification;
        /// <summary>
        /// This is expression-bodied, so the view is looked up again on every read rather than
        /// cached.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.DescriptionTextView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<INotificationsQueueViewModel>, INotificationsQueueViewModel> bindingSet)
        {
            // The whole row is the click target. Both its click and its enabled state follow
            // CloseCommand, so tapping the row dismisses the shown notification.
            bindingSet
                .BindText(TitleTextView, vm => vm.CurrentNotification.Caption)
                .BindText(DescriptionTextView, vm => vm.CurrentNotification.Description)
                .BindClickAndEnability(ItemView, model => model.CloseCommand);
        }
    }
}
