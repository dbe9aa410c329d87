/*
 * Hosts the notification panel, which holds a recycler list of notifications and a state icon,
 * both driven by INotificationPanelViewModel. CreateBindings installs the row selector and then
 * binds the panel's visibility, the list's items, and the icon's drawable and tint to the view
 * model. The tint mapping lives in SetImageTint.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Common.Domain.PopupNotifications;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using System;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    /// <summary>
    /// Register gives the class a fixed Java name, so layout XML can refer to it under that name.
    /// </summary>
    [Register("ctrader.NotificationPanelView")]
    public sealed class NotificationPanelView : BindableConstraintView<NotificationPanelView, INotificationPanelViewModel>
    {
        public NotificationPanelView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.notification_panel_layout;

        protected override void CreateBindings(BindingDescriptionSet<NotificationPanelView,
            INotificationPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The selector is set before ItemsSource is bound, so rows can be matched to their
            // kind once the notifications collection arrives.
            DecoratedRecyclerViewWithoutAnimator.SetItemTemplateSelector(new NotificationItemTemplateSelector());

            bindingSet
                .BindVisibility(this, vm => vm.IsVisible, ViewStates.Gone)
                .BindProperty(DecoratedRecyclerViewWithoutAnimator, v => v.ItemsSource, vm => vm.Notifications)
                .BindDrawableId(ImageView, vm => vm.State, NotificationStateToImageIdConverter.Instance);

            // State drives two bindings, the drawable above and this tint, so a state change
            // updates icon and colour together.
            bindingSet.BindOneWay(ImageView, (v, state) => SetImageTint(v, state), vm => vm.State);
        }

        /// <summary>
        /// In-progress and information states use the theme's colorOnPrimary, and success and
        /// partial use colorPrimary. Error uses the errorColor resource instead of a theme
        /// attribute. Any other state value throws ArgumentOutOfRangeException.
        /// </summary>
        private static void SetImageTint(ImageView imageView, PopupNotificationState popupNotificationState)
        {
            switch (popupNotificationState)
            {
                case PopupNotificationState.InProgress:
                case PopupNotificationState.Information:
                    imageView.SetTint(imageView.GetMaterialColor(Resource.Attribute.colorOnPrimary));
                    break;
                case PopupNotificationState.Success:
                case PopupNotificationState.Partial:
                    imageView.SetTint(imageView.GetMaterialColor(Resource.Attribute.colorPrimary));
                    break;
                case PopupNotificationState.Error:
                {
                    var res = Resource.Color.errorColor;
                    imageView.SetTintByColorId(res);
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Looked up again on each access rather than cached.
        /// </summary>
        private DecoratedRecyclerViewWithoutAnimator DecoratedRecyclerViewWithoutAnimator =>
            FindViewById<DecoratedRecyclerViewWithoutAnimator>(
                Resource.Id.notificationPanelRecyclerView);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.notificationPanelImageView);
    }
}
