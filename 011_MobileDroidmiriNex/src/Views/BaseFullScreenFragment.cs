/*
 * Base for full-screen fragments that get their view model from a back-stack entry. OnCreate
 * builds an ObtainBackStackItemBehavior, which finds the entry and sets DataContext, and OnDestroy
 * disposes it. Each layout resume reports the bound view model's AnalyticScreenId to screen
 * analytics. OnDetach drops the DataContext before the base class detaches.
 */
using Android.OS;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseFullScreenFragment<TViewModel> : BaseFragment<TViewModel>, IBackStackView
        where TViewModel : class, INavigatableViewModel
    {
        /// <summary>
        /// Null until OnCreate, which is why OnDestroy disposes it with a null-conditional call.
        /// </summary>
        private ObtainBackStackItemBehavior<TViewModel>? _obtainBackStackItemBehavior;

        /// <summary>
        /// Raises the shown event through the resolved view-shown event source.
        /// </summary>
        public void Initialize()
        {
            ViewShownEventService.Raise();
        }

        public IBackStackItem? BackStackItem { get; set; }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            TrackAnalytic();
        }

        private void TrackAnalytic()
        {
            // Skipped while no view model is bound, for example when the back-stack entry had none
            // yet.
            if (DataContext != null)
                Mobile.Infrastructure.Analytic.ScreenAnalyticStaticService.TrackScreen(DataContext.AnalyticScreenId);
        }

        public override void OnDetach()
        {
            Logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");
            if (DataContext != null)
                DataContext = null;

            base.OnDetach();
        }

        public override void OnDestroy()
        {
            Logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
            _obtainBackStackItemBehavior?.Dispose();
            base.OnDestroy();
        }
    }
}
