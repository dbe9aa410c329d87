using System;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>
    /// Follows a repository's loading state for the views (the list's progress bar).
    /// </summary>
    public sealed class LoadingStatusViewModel : NotifyPropertyChangedBase, IDisposable
    {
        private readonly ILoadingStatusProvider _provider;

        public LoadingStatusViewModel(ILoadingStatusProvider provider)
        {
            _provider = provider;
            _provider.IsLoadingChanged += OnIsLoadingChanged;
        }

        public bool IsLoading => _provider.IsLoading;

        private void OnIsLoadingChanged() => RaisePropertyChanged(nameof(IsLoading));

        public void Dispose() => _provider.IsLoadingChanged -= OnIsLoadingChanged;
    }
}
