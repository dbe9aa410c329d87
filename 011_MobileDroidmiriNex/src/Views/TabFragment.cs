/*
 * Base for tab fragments that set their view model after view state is restored. It reads the key
 * under TabDataContextKey from the fragment arguments and looks up the active tab view model
 * registered for it. When the key is empty or nothing is registered, a warning is logged and
 * DataContext is left unchanged.
 */
using Android.OS;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class TabFragment<TViewModel> : BaseFragment<TViewModel>
        where TViewModel : class, ITabViewModel
    {
        private string? _dataContextKey;
        /// <summary>
        /// Read once and cached. Throws if the fragment has no arguments.
        /// </summary>
        private string? DataContextKey => _dataContextKey
            ?? (_dataContextKey = Arguments!.GetString("TabDataContextKey"));

        public override void OnViewStateRestored(Bundle? savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);
            if (TryToResolveViewModel(out var viewModel))
                DataContext = viewModel;
        }

        private bool TryToResolveViewModel(out TViewModel? viewModel)
        {
            var key = DataContextKey;
            if (key.IsNullOrEmpty())
            {
                Logger.Warn("Could not find view model key in bundle");
                viewModel = default;
                return false;
            }

            if (!Resolver.Instance.Resolve<IActiveTabViewModelRegistry>().TryGetViewModel(key, out var tabViewModel))
            {
                Logger.Warn($"Could not find view model for key '{key}'");
                viewModel = default;
                return false;
            }

            // The cast throws if the registered view model is not a TViewModel.
            viewModel = (TViewModel)tabViewModel;
            return true;
        }
    }
}
