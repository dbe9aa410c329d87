/*
 * Renders a broker's logo either as a bitmap or as a letter over a tinted background, depending on
 * the concrete type of the view model's PlatformImageWrapper. The bindings switch the visibility
 * of the image, letter and background views from that one property, and take the letter and tint
 * colour from separate view-model properties. SetFontAndWhiteColor lets a host restyle the letter
 * after inflation.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Android.Util;

using Mobile.Droid.Infrastructure.Views;
using Common.Domain.Broker;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Accounts.Selector;

using Core.Binding;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// The Register attribute gives the class a fixed Java-side name.
    /// </summary>
    [Register("ctrader.BrokerLogoView")]
    public sealed class BrokerLogoView : BindableConstraintView<BrokerLogoView, IBrokerLogoViewModel>
    {
        public BrokerLogoView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.BrokerLogoView;
        /// <summary>
        /// Instant inflate priority is what the log message in SetFontAndWhiteColor relies on for
        /// TextView to exist by the time it is called.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.Instant;
        /// <summary>
        /// These properties call FindViewById on every access rather than caching the child view.
        /// </summary>
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.imageView);
        private ImageView BackgroundImage => FindViewById<ImageView>(Resource.Id.backgroundImage);
        private TextView TextView => FindViewById<TextView>(Resource.Id.textView);

        protected override void CreateBindings(BindingDescriptionSet<BrokerLogoView, IBrokerLogoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // A DroidBitmapBrokerLogo shows only the image, and a ColoredLetterBrokerLogo shows
            // the letter plus tinted background. A wrapper of any other type or null fails every
            // predicate, so all three views are hidden.
            bindingSet
                .BindImageFromPlatformImageWrapper(ImageView, vm => vm.PlatformImageWrapper)
                .BindVisibility(ImageView, vm => vm.PlatformImageWrapper, w => w is DroidBitmapBrokerLogo)
                .BindText(TextView, vm => vm.FirstLetterOfBrokerTitle).BindVisibility(TextView, vm => vm.PlatformImageWrapper, w => w is ColoredLetterBrokerLogo)
                .BindVisibility(BackgroundImage, vm => vm.PlatformImageWrapper, w => w is ColoredLetterBrokerLogo)
                .BindOneWay(BackgroundImage, (view, color) => view.SetTint(color), vm => vm.Argb);
        }

        /// <summary>
        /// The text appearance is applied before white is set, so white wins over any colour the
        /// appearance resource defines.
        /// </summary>
        public void SetFontAndWhiteColor(int fontResourceId)
        {
            if (TextView != null)
            {
                TextView.SetTextAppearanceCompat(Context, fontResourceId);
                TextView.SetTextColor(Color.White);
            }
            else
            {
                // A missing TextView is logged rather than thrown, so the call then does nothing.
                LoggerFactory.GetClassLogger(nameof(BrokerLogoView))
                    .DevError("TextView must be never null, it is inflated in ctor, inflate priority was set to instant");
            }
        }
    }
}
