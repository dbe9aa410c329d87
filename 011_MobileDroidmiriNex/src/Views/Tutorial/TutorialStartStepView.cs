/*
 * Android constraint view for the tutorial's opening step. It inflates its own layout, puts
 * localized captions on its two buttons, and binds its controls to an IStartStepViewModel. The
 * text button and the Lottie arrow both trigger the same start command, so either one begins the
 * tutorial. The second button runs the decline command. The view model also supplies the body text
 * and the animation file name.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Com.Airbnb.Lottie;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
	[Register("ctrader.TutorialStartStepView")]
	public class TutorialStartStepView : BindableConstraintView<TutorialStartStepView, IStartStepViewModel>, ITutorialCustomView
	{
		/// <summary>
		/// Each of these properties calls FindViewById on every access, so they return null until
		/// the layout has been inflated.
		/// </summary>
		private Button StartTutorialButton => FindViewById<Button>(Resource.Id.startTutorialButton);
		private LottieAnimationView StartArrowButton => FindViewById<LottieAnimationView>(Resource.Id.startArrowButton);
		private Button NotNowButton => FindViewById<Button>(Resource.Id.notNowButton);
		private TextView TextView => FindViewById<TextView>(Resource.Id.textView);

		public TutorialStartStepView(Context context) : base(context, null)
		{
		}

		public TutorialStartStepView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.viewTutorialStartStep;

		protected override void Localize()
		{
			base.Localize();

			StartTutorialButton.Text = MobileStrings.StartTutorial;
			NotNowButton.Text = MobileStrings.NotNow;
		}

		protected override void CreateBindings(BindingDescriptionSet<TutorialStartStepView, IStartStepViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindClickAndEnability(StartTutorialButton, vm => vm.StartCommand)
				.BindClickAndEnability(StartArrowButton, vm => vm.StartCommand)
				.BindClickAndEnability(NotNowButton, vm => vm.NotNowCommand)
				.BindText(TextView, vm => vm.Text)
				.BindAnimation(StartArrowButton, vm => vm.LottieFileName);
		}
	}
}
