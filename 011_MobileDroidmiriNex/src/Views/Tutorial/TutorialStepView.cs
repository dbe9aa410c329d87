/*
 * Shows one tutorial step bound to an ITutorialStepViewModel. LayoutId names the layout whose
 * child views the bindings act on. CreateBindings connects the step's text, button label, progress
 * value and command, and the visibility of the button and progress bar, to the view model. The
 * Lottie animation, its visibility and the guideline binding all follow LottieFileName, so that
 * one value drives the animation area. Child views are looked up by id on each access and are not
 * cached.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Com.Airbnb.Lottie;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
	/// <summary>
	/// The registered Java name lets layout XML inflate this view by "mirinex.TutorialStepView".
	/// </summary>
	[global::Android.Runtime.Register("mirinex.TutorialStepView")]
    public class TutorialStepView : BindableConstraintView<TutorialStepView, ITutorialStepViewModel>, ITutorialCustomView
	{
		/// <summary>
		/// Code-only constructor; it passes a null attribute set, so no XML attributes apply.
		/// </summary>
		public TutorialStepView(Context context)
			: base(context, null) { }

		/// <summary>
		/// Used when the view is inflated from XML, through the registered Java name.
		/// </summary>
		public TutorialStepView(Context context, IAttributeSet attrs) 
			: base(context, attrs)  { }

        protected override int LayoutId => Resource.Layout.view_tutorial_step;

        protected override void CreateBindings(BindingDescriptionSet<TutorialStepView, ITutorialStepViewModel> bindingSet)
        {
            // The base bindings are kept and this view's bindings are added after them.
            base.CreateBindings(bindingSet);

            // BindClickAndEnability wires NextButton to NextCommand. The animation's visibility
            // comes from LottieFileName through the converter, not from a flag, so a null or empty
            // name and the animation binding can't disagree.
            bindingSet
                .BindText(TextView, vm => vm.Text, Core.Binding.Bindings.BindingMode.OneWay)
                .BindText(NextButton, vm => vm.ButtonName, Core.Binding.Bindings.BindingMode.OneWay)
                .BindProgressBarValue(ProgressBar, vm => vm.ProgressBarValue)
                .BindVisibility(NextButton, vm => vm.HasButton)
                .BindVisibility(ProgressBar, vm => vm.HasProgressBar)
                .BindClickAndEnability(NextButton, vm => vm.NextCommand)
                .BindAnimation(AnimationView, vm => vm.LottieFileName, false)
                .BindVisibility(AnimationView, vm => vm.LottieFileName, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .Bind(Guideline).ForTargetBindingFactory(v => new GuidelineBinding(v)).To(vm => vm.LottieFileName);
        }

        /// <summary>
        /// FindViewById returns null when the inflated layout has no view with this id.
        /// </summary>
        private TextView TextView => FindViewById<TextView>(Resource.Id.text);

        private Button NextButton => FindViewById<Button>(Resource.Id.nextButton);

        private LottieAnimationView AnimationView => FindViewById<LottieAnimationView>(Resource.Id.animationView);

        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.progressBar);

        private Guideline Guideline => FindViewById<Guideline>(Resource.Id.guideline);
    }
}
