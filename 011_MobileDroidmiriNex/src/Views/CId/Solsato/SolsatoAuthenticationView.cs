/*
 * Runs the intro of the sign-in screen and hosts both the login form and the sign-up form, each
 * bound to a sub view model of one SolsatoAuthenticationViewModel. On the first showing it waits
 * three seconds after layout resume and fades out the splash text and bottom block. It then slides
 * the current form in from the right, raises the logo and fades in three subtitles one after
 * another. A static flag records that this intro ran, so later instances run the same steps with
 * zero duration and no wait. Only after that flag is set does a change of IsLoginView cross-fade
 * the forms. Every animator goes into one list, which is cancelled on pause and disposed on
 * destroy.
 */
using Android.Animation;
using Android.Graphics;
using Android.Views.Animations;
using AndroidX.Core.View.Animation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Extensions;
using Core.Framework.Extension.Application;
using InflatePriority = Mobile.Droid.Infrastructure.Views.InflatePriority;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
	public class SolsatoAuthenticationView : BaseFullScreenFragment<SolsatoAuthenticationViewModel>
	{
		protected override int LayoutId => Resource.Layout.Hub_CId_Solsato_SolsatoCIdAuthenticationFormsView;

		public override InflatePriority InflatePriority => InflatePriority.Slow;

		/// <summary>
		/// Logo top margin before OnLayoutCreated subtracts the top of the visible window frame
		/// from it; it is passed through ToPixels first.
		/// </summary>
		private const int UnadjustedLogoImageTopMargin = 229;
		/// <summary>
		/// Every animator started by this view is held here so OnPause can cancel them and
		/// OnDestroyView can dispose them; AddToAnimators keeps the list free of duplicates.
		/// </summary>
		private readonly List<ViewPropertyAnimator> _animators = new List<ViewPropertyAnimator>();
		private readonly Lazy<IDeviceMetricsProvider> _deviceMetricsLazy = new Lazy<IDeviceMetricsProvider>(Resolver.Instance.Resolve<IDeviceMetricsProvider>());
		
		/// <summary>
		/// Static, so all instances share it for the life of the process: once any instance has
		/// started the intro, later ones skip the delay and animate instantly. It is set after the
		/// intro animations start, not when they end.
		/// </summary>
		private static bool _isAnimatedAlready;
		private bool _isLoginView;

		public SolsatoAuthenticationView()
		{
		}

		[UsedImplicitly]
		public bool IsLoginView
		{
			get => _isLoginView;
			// Setting the same value does nothing. Before the intro has run, the new value only
			// decides which form SetupCurrentFormLayoutVisible reveals later; after the intro, the
			// forms cross-fade at once.
			set
			{
				if (_isLoginView == value)
				{
					return;
				}
				_isLoginView = value;
				if (!_isAnimatedAlready)
				{
					return;
				}
				SwitchForms();
			}
		}

		private View CurrentFormLayout => IsLoginView ? LoginFormLayout : SignUpFormLayout;

		private View FormLayoutToHide => IsLoginView ? SignUpFormLayout : LoginFormLayout;

		/// <summary>
		/// Hides the other form before revealing the current one, and both use the same 100 ms
		/// fade.
		/// </summary>
		private void SwitchForms()
		{
			ChangeVisibilityWithAnimation(FormLayoutToHide, ViewStates.Gone);
			ChangeVisibilityWithAnimation(CurrentFormLayout, ViewStates.Visible);
		}

		private void ChangeVisibilityWithAnimation(View form, ViewStates viewStates)
		{
			if (form == null)
			{
				return;
			}

			// Target alpha is 1 when ToBoolean maps the state to true, otherwise 0. Visibility is
			// applied in the start action, so a form set to Gone leaves the layout as soon as the
			// fade starts, while a form set to Visible appears and then fades toward alpha 1.
			AddToAnimators(form.Animate()
				.SetDuration(100)
				.Alpha(viewStates.ToBoolean() ? 1 : 0)
				.WithStartAction(() => { form.Visibility = viewStates; }));
		}

		public override BindMode Prebind(SolsatoAuthenticationViewModel viewModel)
		{
			IsLoginView = viewModel.IsLoginView;
			// Each form gets its own sub view model as data context; the language control is bound
			// separately in CreateBindings.
			SignUpFormLayout.DataContext = viewModel.SolsatoCIdCreateAccountViewModel;
			LoginFormLayout.DataContext = viewModel.SolsatoCIdLoginViewModel;
			return BindMode.OneWay;
		}

		private void SetupCurrentFormLayoutVisible()
		{
			// Parks the form one screen width to the right so ShowContentWithAnimation can slide
			// it back to TranslationX 0.
			CurrentFormLayout.TranslationX = _deviceMetricsLazy.Value.WidthPixels;
			CurrentFormLayout.Visibility = ViewStates.Visible;
		}

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<SolsatoAuthenticationViewModel>, SolsatoAuthenticationViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The language selector takes its data context from the create-account sub view model,
			// even while the login form is shown.
			bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SolsatoCIdCreateAccountViewModel.SelectLanguageControlViewModel);
			bindingSet.BindProperty(this, v => v.IsLoginView, vm => vm.IsLoginView);
			// A click on the logo runs the login view model's troubleshooting command, and the
			// logo's enabled state follows that command.
			bindingSet.BindClickAndEnability(LogoImage, vm => vm.SolsatoCIdLoginViewModel.TroubleshootingClickCommand);
		}

		protected override async void OnLayoutResume()
		{
			base.OnLayoutResume();
			// Later showings reuse the same steps with zero duration, so the final layout appears
			// at once.
			if (_isAnimatedAlready)
			{
				HideSplashScreenContentWithAnimation(0);
				ShowContentWithAnimation(0);
			}
			else
			{
				// Because this is async void, the three-second wait keeps the splash content on
				// screen. IsLayoutInflated is checked afterwards because the layout may have been
				// torn down during the wait.
				await Task.Delay(3000);
				if (!IsLayoutInflated)
				{
					return;
				}

				HideSplashScreenContentWithAnimation(300);
				ShowContentWithAnimation(400);
				_isAnimatedAlready = true;
			}
		}

		private void ShowContentWithAnimation(int duration)
		{
			SetupCurrentFormLayoutVisible();
			// Subtitle start delay is 150 ms for an animated run and 0 for an instant one. For
			// example, the first intro passes 400, so each subtitle waits 150 ms and then fades
			// for 400 ms.
			StartLogoAnimation(duration, duration == 0 ? 0 : 150);
			AddToAnimators(CurrentFormLayout.Animate()
				.TranslationX(0f)
				.SetDuration(duration)
				.SetInterpolator(new AccelerateDecelerateInterpolator()));
			AddToAnimators(SelectLanguageControl.Animate()
				.Alpha(1f)
				.SetDuration(duration)
				.SetInterpolator(new AccelerateDecelerateInterpolator()));
		}

		private void HideSplashScreenContentWithAnimation(int duration)
		{
			AddToAnimators(TextUnderLogo.Animate()
				.Alpha(0f)
				.SetDuration(duration));
			
			AddToAnimators(SplashBottomBlock.Animate()
				.Alpha(0f)
				.SetDuration(duration));

		}

		/// <summary>
		/// Moves the logo to its final Y, and when that ends it fades in the three subtitles in
		/// sequence, each started from the end action of the one before. Each step checks
		/// IsViewDestroyed so a chain that outlives the view stops. The last subtitle uses a linear
		/// path interpolator and has no end action.
		/// </summary>
		private void StartLogoAnimation(int duration = 400, int delay = 150)
		{
			var logoSubtitleAnimator = CreateLogoSubtitleAnimator(duration, delay);
			AddToAnimators(LogoImage.Animate()
				.SetDuration(duration)
				.Y(78.ToPixels().ToFloat())
				.SetInterpolator(new AccelerateDecelerateInterpolator())
				.WithEndAction(() =>
				{
					if (IsViewDestroyed
						|| !IsLayoutInflated
						|| View == null)
					{
						return;
					}
					logoSubtitleAnimator(BestPlatformTextView, new AccelerateDecelerateInterpolator(), () =>
					{
						if (IsViewDestroyed)
						{
							return;
						}
						logoSubtitleAnimator(LowestCommissionsTextView, new AccelerateDecelerateInterpolator(), () =>
						{
							if (IsViewDestroyed)
							{
								return;
							}
							logoSubtitleAnimator(TightestSpreadsTextView, PathInterpolatorCompat.Create(0f, 0, 1, 1), null);
						});
					});
				}));
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			// The top of the window's visible display frame is subtracted from the margin. For
			// example, if the unadjusted margin converts to 600 px and the frame top is 63 px, the
			// logo gets a top margin of 537 px.
			var visibleFrame = new Rect();
			Activity.Window.DecorView.GetWindowVisibleDisplayFrame(visibleFrame);
			var availableHeightToRender = visibleFrame.Top;
			((ViewGroup.MarginLayoutParams)LogoImage.LayoutParameters).TopMargin = Convert.ToInt32(UnadjustedLogoImageTopMargin.ToPixels() - availableHeightToRender);
		}

		/// <summary>
		/// Captures duration and delay once, so all three subtitles share them; each call fades its
		/// view to alpha 0.56 and registers the animator.
		/// </summary>
		private Action<View, Android.Views.Animations.IInterpolator, Action> CreateLogoSubtitleAnimator(int duration, int delay)
		{
			return (view, interpolator, endAction) =>
			{
				AddToAnimators(view.Animate()
					.SetInterpolator(interpolator)
					.SetStartDelay(delay)
					.SetDuration(duration)
					.Alpha(0.56f)
					.WithEndAction(endAction));
			};
		}

		/// <summary>
		/// Null animators and ones already listed are ignored, so a repeated registration never
		/// leads to cancelling or disposing the same animator twice.
		/// </summary>
		private void AddToAnimators(ViewPropertyAnimator viewPropertyAnimator)
		{
			if (viewPropertyAnimator == null)
			{
				return;
			}

			if (_animators.Contains(viewPropertyAnimator))
			{
				return;
			}

			_animators.Add(viewPropertyAnimator);
		}

		public override void OnPause()
		{
			// Cancel stops running animations but leaves them in the list; the list is only
			// cleared in OnDestroyView.
			_animators.ForEach(animator => { animator.Cancel(); });
			base.OnPause();
		}

		public override void OnDestroyView()
		{
			_animators.ForEach(animator => { animator.Dispose(); });
			_animators.Clear();
			base.OnDestroyView();
		}

		protected override void Localize(View view)
		{
			// The subtitle texts are set here as fixed strings, not taken from localized
			// resources.
			BestPlatformTextView.Text = "BEST PLATFORM.";
			TightestSpreadsTextView.Text = "TIGHTEST SPREADS.";
			LowestCommissionsTextView.Text = "LOWEST COMMISSIONS.";
		}

		/// <summary>
		/// Each of these accessors calls FindViewById on every read; nothing is cached.
		/// </summary>
		private ImageView LogoImage => FindViewById<ImageView>(Resource.Id.logoImage);

		private FrameLayout SplashBottomBlock => FindViewById<FrameLayout>(Resource.Id.SplashBottomBlockFrameLayout);

		private ImageView TextUnderLogo => FindViewById<ImageView>(Resource.Id.TextUnderLogoImageView);

		private TextView BestPlatformTextView => FindViewById<TextView>(Resource.Id.BestPlatformTextView);

		private TextView LowestCommissionsTextView => FindViewById<TextView>(Resource.Id.LowestCommissionsTextView);

		private TextView TightestSpreadsTextView => FindViewById<TextView>(Resource.Id.TightestSpreadsTextView);

		private SolsatoCIdCreateAccountView SignUpFormLayout => FindViewById<SolsatoCIdCreateAccountView>(Resource.Id.SignupFormLayout);

		private SolsatoCIdLoginView LoginFormLayout => FindViewById<SolsatoCIdLoginView>(Resource.Id.LoginFormLayout);

		private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.SelectLanguageControl);
	}
}
