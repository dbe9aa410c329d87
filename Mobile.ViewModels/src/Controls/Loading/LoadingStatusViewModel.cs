using System;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Loading
{
    /// <summary>Whether a list's data is loading; the views show a progress bar for it.</summary>
    public interface ILoadingStatusViewModel
    {
        bool IsLoading { get; }
    }

    /// <summary>Follows a domain loading status provider.</summary>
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
