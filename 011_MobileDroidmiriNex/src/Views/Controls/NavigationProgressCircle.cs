/*
 * Shows a logo and progress indicator while the bound view model reports progress. IsInProgress is
 * converted and pushed into LoaderVisibility, which sets the control's own visibility and that of
 * both children. The layout and the progress view id both depend on the build's broker setting.
 * The logo animation runs while the logo is visible and is cleared otherwise.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Main.Progress;
using Log = Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.Controls
{
  /// <summary>
  /// Displays the loader that's rendered using INavigationProgressViewModel.IsInProgress property.
  /// </summary>
  [Register("ctrader.NavigationProgressCircle")]
  public class NavigationProgressCircle : BindableView<NavigationProgressCircle, INavigationProgressViewModel>
  {
    private static readonly Log.ILogger _logger = Log.LoggerFactory.GetClassLogger("NavigationProgressCircle");
    private readonly bool _isInitialized;
    private readonly Animation _logoAnimation;
    private ViewStates _loaderVisibility;

    public NavigationProgressCircle(Context context, IAttributeSet attrs) : base(context, attrs)
    {
      // The animation is loaded before _isInitialized becomes true, and AnimateLogo does nothing
      // while the flag is false.
      _logoAnimation = AnimationUtils.LoadAnimation(context, 2130772010);
      _isInitialized = true;
      // Applies the current visibility to the children once; if the logo is not found, nothing
      // changes.
      UpdateChildrenVisibility(LoaderVisibility);
    }

    private View Logo => FindViewById(2131232712);
    private View ProgressBar => FindViewById(IsElronexBroker ? Resource.Id.elronex_progress_circle : Resource.Id.progress);
    
    [UsedImplicitly]
    public ViewStates LoaderVisibility
    {
      get => _loaderVisibility;
      set
      {
        // Equal values return early, so repeated identical updates do not restart the logo
        // animation.
        if (_loaderVisibility == value)
          return;
        
        _loaderVisibility = value;
        Visibility = value;
        UpdateChildrenVisibility(value);
      }
    }
    
    private static bool IsElronexBroker => DroidBuildConfiguration.Instance.IsElronexBroker;

    protected override int LayoutId => IsElronexBroker ? 2131427723 : 2131427892;
    
    private void UpdateChildrenVisibility(ViewStates value)
    {
      // Without the logo nothing is changed, and the progress view is only touched once the logo
      // is found.
      if (Logo == null)
        return;

      _logger.Info($"{nameof(NavigationProgressCircle)} visibility set to {value}");
      Logo.Visibility = value;
      ProgressBar.Visibility = value;

      AnimateLogo();
    }

    protected override void CreateBindings(BindingDescriptionSet<NavigationProgressCircle, INavigationProgressViewModel> bindingSet)
    {
      base.CreateBindings(bindingSet);
      // The binding targets LoaderVisibility by name, with IsInProgress passed through the
      // converter first.
      bindingSet.BindProperty(this,
        nameof(LoaderVisibility),
        (Expression<Func<INavigationProgressViewModel, bool>>)(vm => vm.IsInProgress),
        TrueToVisibleFalseToGoneConverter.Instance
      );
    }
    
    private void AnimateLogo()
    {
      if (!_isInitialized || Logo == null)
        return;

      // Each update to visible starts the animation again from the beginning; hiding clears it so
      // it stops.
      if (Logo.Visibility == ViewStates.Visible)
        Logo.StartAnimation(_logoAnimation);
      else
        Logo.ClearAnimation();
    }
  }
}
