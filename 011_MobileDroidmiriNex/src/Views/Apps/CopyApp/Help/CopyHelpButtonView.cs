/*
 * Compound view that inflates its own layout and plays a Lottie help animation each time it is
 * attached to a window. On attach, the reset step hides the click area, rewinds the animation to
 * progress 0 and subscribes to touches on the activation view. The start step then shows the click
 * area, plays the animation and removes that subscription. Detaching removes the subscription
 * again.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Help
{
    /// <summary>
    /// Register sets the Java class name under which Android knows this view, which is the name
    /// layout XML uses to reference it.
    /// </summary>
    [Android.Runtime.Register("ctrader.CopyHelpButtonView")]
    public class CopyHelpButtonView : ConstraintLayout
    {
        private static int LayoutId => Resource.Layout.copy_help_button_appbar_layout;

        private View HelpActivationView => FindViewById<View>(Resource.Id.helpActivationButton);
        private Com.Airbnb.Lottie.LottieAnimationView HelpAnimationView => FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.helpAnimationView);
        public View ClickArea => FindViewById<View>(Resource.Id.clickArea);

        /// <summary>
        /// Inflating with attachToRoot true makes this view the parent of the layout's children, so
        /// the FindViewById lookups below search inside it.
        /// </summary>
        public CopyHelpButtonView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            LayoutInflater.From(context).Inflate(LayoutId, this, true);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            ResetHelpAnimation();
            StartHelpAnimation();
        }

        /// <summary>
        ///  Reset any OLD statuses
        /// </summary>
        private void ResetHelpAnimation()
        {
            ClickArea.Visibility = ViewStates.Gone;
            HelpAnimationView.CancelAnimation();
            HelpAnimationView.Progress = 0f;
            // Each += is matched by a -= in StartHelpAnimation and in OnDetachedFromWindow;
            // removing a handler that is not subscribed has no effect, so repeated attach cycles
            // do not stack handlers.
            HelpActivationView.Touch += OnHelpActivationViewTouch;
        }

        private void OnHelpActivationViewTouch(object sender, View.TouchEventArgs e)
        {
            StartHelpAnimation();
        }

        /// <summary>
        ///  Enables Help Mode and starts playing a fun animation
        /// </summary>
        private void StartHelpAnimation()
        {
            if (HelpAnimationView == null || HelpActivationView == null || ClickArea == null)
            {
                return;
            }
            
            ClickArea.Visibility = ViewStates.Visible;
            HelpAnimationView.PlayAnimation();
            HelpActivationView.Touch -= OnHelpActivationViewTouch;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Drops the touch handler so it is not left on the activation view after this view
            // leaves the window.
            HelpActivationView.Touch -= OnHelpActivationViewTouch;
        }
    }
}
