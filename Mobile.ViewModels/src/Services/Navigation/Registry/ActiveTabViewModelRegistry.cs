using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
    /// <summary>
    /// Gives each tab view model a key the first time one is asked for it and finds the view model by
    /// that key while it is alive (the registry does not keep it alive).
    /// </summary>
    [Export(typeof(IActiveTabViewModelRegistry))]
    public class ActiveTabViewModelRegistry : IActiveTabViewModelRegistry
    {
        private readonly ConditionalWeakTable<ITabViewModel, string> _keys = new ConditionalWeakTable<ITabViewModel, string>();
        private readonly Dictionary<string, WeakReference<ITabViewModel>> _viewModels = new Dictionary<string, WeakReference<ITabViewModel>>();
        private long _lastKey;

        public bool TryGetKey(ITabViewModel viewModel, out string key)
        {
            key = null;
            if (viewModel == null)
                return false;

            lock (_viewModels)
            {
                if (!_keys.TryGetValue(viewModel, out key))
                {
                    key = (++_lastKey).ToString();
                    _keys.Add(viewModel, key);
                    _viewModels[key] = new WeakReference<ITabViewModel>(viewModel);
                }
            }

            return true;
        }

        public bool TryGetViewModel(string key, out ITabViewModel viewModel)
        {
            viewModel = null;
            lock (_viewModels)
            {
                if (key == null || !_viewModels.TryGetValue(key, out var reference))
                    return false;

                if (reference.TryGetTarget(out viewModel))
                    return true;

                _viewModels.Remove(key);
                return false;
            }
        }
    }
}
