/*
 * Plays a looping Lottie animation from a path under Resources/raw whenever a non-empty file name
 * is bound. When the dark-postfix option is on and the view's context uses the dark theme, ".json"
 * becomes "_dark.json", so spinner.json loads Resources/raw/spinner_dark.json. Disposal cancels
 * the running animation.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Com.Airbnb.Lottie;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public sealed class LottieAnimationBinding : MvxAndroidTargetBinding<LottieAnimationView, string>
    {
        private readonly bool _useDarkPostfixForFileName;

        public LottieAnimationBinding(LottieAnimationView target, bool useDarkPostfixForFileName)
            : base(target)
        {
            _useDarkPostfixForFileName = useDarkPostfixForFileName;
        }

        public override BindingMode DefaultMode => BindingMode.OneWay;

        protected override void SetValueImpl(LottieAnimationView target, string lottieFileName)
        {
            if (string.IsNullOrEmpty(lottieFileName))
            {
                return;
            }

            var fileNameToShow = $"Resources/raw/{lottieFileName}";
            if (_useDarkPostfixForFileName)
            {
                var context = target.Context;
                if (context != null && context.GetTheme() == Theme.Dark)
                {
                    fileNameToShow = fileNameToShow.Replace(".json", "_dark.json");
                }
            }

            target.SetAnimation(fileNameToShow);
            // A repeat count of int.MaxValue keeps the animation looping for any practical length
            // of time.
            target.RepeatCount = int.MaxValue;
            // Progress goes back to the start before playing, so a newly set file begins at its
            // first frame.
            target.Progress = 0;
            target.PlayAnimation();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                Target?.CancelAnimation();
            }

            base.Dispose(isDisposing);
        }
    }
}
