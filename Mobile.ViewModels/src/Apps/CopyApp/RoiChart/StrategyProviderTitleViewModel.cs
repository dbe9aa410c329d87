/*
 * Shows a strategy provider's name and whether it is live, and re-announces all three properties
 * when the provider raises Updated.
 */
using System;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>The strategy name with its live/demo badge, shown atop the copy forms.</summary>
    public interface IStrategyProviderTitleViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string Title { get; }
        bool IsLive { get; }
        bool IsDemo { get; }
    }

    public sealed class StrategyProviderTitleViewModel : NotifyPropertyChangedBase, IStrategyProviderTitleViewModel, IDisposable
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderTitleViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
            _strategyProvider.Updated += OnUpdated;
        }

        public string Title => _strategyProvider.Name;
        /// <summary>
        /// True only when details exist and report live; missing details show as demo.
        /// </summary>
        public bool IsLive => _strategyProvider.Details?.IsLive == true;
        public bool IsDemo => !IsLive;

        private void OnUpdated()
        {
            RaisePropertyChanged(nameof(Title));
            RaisePropertyChanged(nameof(IsLive));
            RaisePropertyChanged(nameof(IsDemo));
        }

        /// <summary>
        /// Only detaches the handler; the provider is not disposed here.
        /// </summary>
        public void Dispose() => _strategyProvider.Updated -= OnUpdated;
    }
}
