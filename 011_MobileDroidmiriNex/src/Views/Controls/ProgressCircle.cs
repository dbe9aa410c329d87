/*
 * Shows a full-screen busy indicator. It has two visibility layers: the whole view follows
 * IsShadeVisible, and the logo plus spinner follow IsLoaderVisible through LoaderVisibility. A
 * change to loader visibility starts or clears the logo rotation animation. When test tools are
 * enabled, creation, show and hide events are logged, tagged with the view id and hash code taken
 * at creation.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.TestTools.Performance;
using AppContext = Android.Content.Context;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.ProgressCircle")]
    public class ProgressCircle : BindableView<ProgressCircle, IFullScreenProgressViewModel>
    {
        #region Static

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProgressCircle));

        #endregion

        #region Fields

        /// <summary>
        /// Set in the constructor before the first LoaderVisibility assignment, so AnimateLogo does
        /// nothing unless construction has got that far.
        /// </summary>
        private readonly bool _isInitialized;

        private readonly View _logo;

        private readonly Animation _logoAnimation;

        private readonly View _progressBar;

        /// <summary>
        /// Captured once at creation so that later show and hide log lines carry the same
        /// identifiers as the creation line.
        /// </summary>
        private int _hashCode;

        private int _id;

        private ViewStates _loaderVisibility;

        #endregion

        #region Constructors

        public ProgressCircle(AppContext context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _logo = FindViewById(Resource.Id.progress_logo);
            _progressBar = FindViewById(Resource.Id.progress_spinner);
            _logoAnimation = AnimationUtils.LoadAnimation(context, Resource.Animation.logo_rotation);

            _isInitialized = true;

            // The field starts as Android's default Visible value. Assigning Gone therefore passes
            // the equality check and hides the logo and spinner from the start.
            LoaderVisibility = ViewStates.Gone;

            LogCreation();
        }

        #endregion

        #region Properties

        public ViewStates LoaderVisibility
        {
            // The getter is reached by name through the "LoaderVisibility" string binding in
            // CreateBindings.
            [UsedImplicitly]
            get => _loaderVisibility;
            set
            {
                // Skipping repeated values keeps a repeated Visible from restarting the animation
                // and logging a second "shown" mark.
                if (_loaderVisibility == value)
                    return;

                _loaderVisibility = value;
                UpdateChildrenVisibility(value);
            }
        }

        private static bool IsElronexBroker => ((IBuildConfiguration)DroidBuildConfiguration.Instance).IsElronexBroker;

        #endregion

        #region Overrides

        /// <summary>
        /// Elronex broker builds use their own layout; the logo and spinner ids have to exist in
        /// both layouts.
        /// </summary>
        protected override int LayoutId => IsElronexBroker ? Resource.Layout.progress_circle_elronex : Resource.Layout.fullscreen_progress;

        private void LogCreation()
        {
            if (!((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools)
                return;

            _hashCode = GetHashCode();
            _id = Id;

            _logger.Info($"{PerformanceLogMark.BusyIndicatorCreated} id:{_id} hash:{_hashCode}");
            _logger.Info(IsShown ? $"{PerformanceLogMark.BusyIndicatorShown} id:{_id} hash:{_hashCode}" : $"{PerformanceLogMark.BusyIndicatorHidden} id:{_id} hash:{_hashCode}");
        }

        private void UpdateChildrenVisibility(ViewStates value)
        {
            // A layout without the logo id makes this a no-op. When the logo exists, the spinner
            // is expected to exist too.
            if (_logo == null)
                return;

            _logo.Visibility = value;
            _progressBar.Visibility = value;
            AnimateLogo();
        }

        protected override void CreateBindings(BindingDescriptionSet<ProgressCircle, IFullScreenProgressViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The whole control falls back to Invisible, keeping its space, while the loader
            // children fall back to Gone.
            bindingSet.BindVisibility(this, vm => vm.IsShadeVisible, ViewStates.Invisible);

            // The string must match the LoaderVisibility property name, and false maps to Gone.
            bindingSet.BindProperty(this, "LoaderVisibility", vm => vm.IsLoaderVisible, TrueToVisibleFalseToGoneConverter.Instance, null, ViewStates.Gone);
        }

        private void AnimateLogo()
        {
            if (!_isInitialized || _logo == null)
                return;

            // The decision rests on the logo's actual visibility, which UpdateChildrenVisibility
            // has just set.
            if (_logo.Visibility == ViewStates.Visible)
            {
                _logo.StartAnimation(_logoAnimation);

                if (((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools)
                    _logger.Info($"{PerformanceLogMark.BusyIndicatorShown} id:{_id} hash:{_hashCode}");
            }
            else
            {
                _logo.ClearAnimation();

                if (((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools)
                    _logger.Info($"{PerformanceLogMark.BusyIndicatorHidden} id:{_id} hash:{_hashCode}");
            }
        }

        #endregion
    }
}
