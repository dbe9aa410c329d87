using System;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp
{
    public interface ILoadingStatusViewModel
    {
        bool IsLoading { get; }
    }

    /// <summary>Shows a repository's loading state (the lists' spinner).</summary>
    public sealed class LoadingStatusViewModel : NotifyPropertyChangedBase, ILoadingStatusViewModel, IDisposable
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
