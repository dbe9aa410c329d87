/*
 * Shows one tutorial slide made of title text, subtitle text and a Lottie animation, all bound
 * one-way from the slide view model. When styles are applied, a guideline is positioned from the
 * screen height, so taller screens get a larger guideline percentage. Once layout is ready, the
 * subtitle is centred horizontally.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Com.Airbnb.Lottie;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.Droid.miriNex.Views.Chart.Tutorial
{
    public sealed class ChartTutorialSlide : BindableView<ChartTutorialSlide, IChartTutorialSlideViewModel>
    {
        public ChartTutorialSlide(Context? context, IAttributeSet? attributeSet = null) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.TutorialSlidePanel;

        protected override void CreateBindings(BindingDescriptionSet<ChartTutorialSlide, IChartTutorialSlideViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(TitleTextView, vm => vm.Title, Core.Binding.Bindings.BindingMode.OneWay)
                .BindText(SubtitleTextView, vm => vm.Subtitle, Core.Binding.Bindings.BindingMode.OneWay)
                .BindAnimation(LottieAnimationView, vm => vm.LottieFileName, true);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            Guideline?.SetGuidelinePercent(CalculateGuidelinePercent());
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Building FrameLayout parameters from the current ones keeps their width and height
            // while adding centre-horizontal gravity.
            var layoutParams = new FrameLayout.LayoutParams(SubtitleTextView.LayoutParameters)
            {
                Gravity = Android.Views.GravityFlags.CenterHorizontal
            };

            SubtitleTextView.LayoutParameters = layoutParams;
        }

        private float CalculateGuidelinePercent()
        {
            var displayMetrics = Resources?.DisplayMetrics;

            const float minScreenHeight = 500;
            const float maxGuidelinePersent = 0.84f;

            // dpi holds the screen height in density-independent pixels and falls back to 500 when
            // display metrics are unavailable.
            float dpi = (displayMetrics?.HeightPixels / displayMetrics?.Density) ?? minScreenHeight;

            const float k = 0.00073f;
            const float b = 0.15f;

            // The value is linear in height and capped at 0.84. A height of 800 gives 0.00073*800
            // + 0.15 = 0.734, the 500 fallback gives 0.515, and the cap applies from about 945
            // upward.
            float value = k * dpi + b;
            return value > maxGuidelinePersent ? maxGuidelinePersent : value;
        }

        /// <summary>
        /// Each property looks its view up on every access and asserts it is not null, so the
        /// layout must contain these ids.
        /// </summary>
        private LottieAnimationView LottieAnimationView => FindViewById<LottieAnimationView>(Resource.Id.lavChartTutorial)!;
        private Guideline Guideline => FindViewById<Guideline>(Resource.Id.guidelineIllusratedImagePlaceholder)!;
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.tvTutorialTitle)!;
        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.tvTutorialSubtitle)!;
    }
}
