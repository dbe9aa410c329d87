/*
 * These view models serve the strategy lists. A list item wraps one strategy: it builds the main
 * details and an ROI chart that loads each period through the ROI service. Its favourite toggle
 * asks the favourites service to add or remove the star. IsFavorite does not use the toggle's
 * result; it is refreshed by the strategy's IsFavoriteChanged event. Dispose detaches that handler
 * and disposes the main details, so the owner must call it when the item leaves the list. The
 * search view model raises SearchTextChanged only when the text really changes. Its Matches test
 * accepts every strategy when the text is empty, and otherwise checks the name and the provider's
 * nickname for the text case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Roi;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>A strategy in the lists: its details, ROI chart and favourite star.</summary>
    public interface IStrategyProviderListItemViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IStrategyProvider StrategyProvider { get; }
        IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }
        IRoiChartViewModel RoiChartViewModel { get; }
        bool IsFavorite { get; }
        bool IsOnFavoritesList { get; }
        IMobileCommand ToggleIsFavoriteStatusCommand { get; }
        IMobileCommand ShowDetailsCommand { get; }
        IMobileCommand ShareCommand { get; }
    }

    public sealed class StrategyProviderListItemViewModel : NotifyPropertyChangedBase, IStrategyProviderListItemViewModel, IDisposable
    {
        private readonly IFavoriteStrategyProvidersService _favoritesService;
        private readonly StrategyProviderMainDetailsViewModel _mainDetails;

        public StrategyProviderListItemViewModel(IStrategyProvider strategyProvider, bool isOnFavoritesList, StrategyRoiPeriod roiPeriod,
            IFavoriteStrategyProvidersService favoritesService, IStrategyProviderRoiService roiService,
            Action<IStrategyProvider> showDetails, ICopyShareService shareService)
        {
            StrategyProvider = strategyProvider;
            IsOnFavoritesList = isOnFavoritesList;
            _favoritesService = favoritesService;
            _mainDetails = new StrategyProviderMainDetailsViewModel(strategyProvider);
            // Details must be present here; the chart starts at roiPeriod and requests each period
            // it needs from roiService.
            RoiChartViewModel = new RoiChartViewModel(strategyProvider.Details.IsLive,
                period => roiService.GetRoiAsync(strategyProvider, period, PublicCancellationToken.None), roiPeriod);
            // Enabled only while the favourites service is ready; the returned task is discarded,
            // and the star updates through IsFavoriteChanged.
            ToggleIsFavoriteStatusCommand = new MobileCommand(() => _ = ToggleIsFavoriteAsync(), () => _favoritesService.IsReady);
            ShowDetailsCommand = new MobileCommand(() => showDetails(strategyProvider));
            // With no share service the command is disabled, so Share is never called on null.
            ShareCommand = new MobileCommand(() => shareService?.Share(strategyProvider.Name), () => shareService != null);
            // The strategy holds this handler, so it keeps a reference to the item until Dispose
            // removes it.
            StrategyProvider.IsFavoriteChanged += OnIsFavoriteChanged;
        }

        public IStrategyProvider StrategyProvider { get; }
        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel => _mainDetails;
        public IRoiChartViewModel RoiChartViewModel { get; }
        public bool IsFavorite => StrategyProvider.IsFavorite;
        public bool IsOnFavoritesList { get; }
        public IMobileCommand ToggleIsFavoriteStatusCommand { get; }
        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShareCommand { get; }

        /// <summary>Asks the server to add or remove the star; the strategy's IsFavorite follows.</summary>
        public Task<bool> ToggleIsFavoriteAsync() => _favoritesService.ToggleIsFavorite(StrategyProvider, PublicCancellationToken.None);

        /// <summary>
        /// IsFavorite reads through to the strategy, so only a notification is needed.
        /// </summary>
        private void OnIsFavoriteChanged() => RaisePropertyChanged(nameof(IsFavorite));

        public void Dispose()
        {
            // Detaches the handler added in the constructor and disposes the main details created
            // there.
            StrategyProvider.IsFavoriteChanged -= OnIsFavoriteChanged;
            _mainDetails.Dispose();
        }
    }

    /// <summary>The list's last row: a spinner while more strategies can be loaded.</summary>
    public interface IStrategyProvidersTabFooterViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// While true, the list's last row shows a spinner.
        /// </summary>
        bool CanLoadMore { get; }
    }

    /// <summary>The search box over the strategy lists.</summary>
    public interface IStrategyProvidersSearchViewModel
    {
        string SearchText { get; set; }
        bool IsSearchVisible { get; set; }
        IMobileCommand HideFilterCommand { get; }
    }

    public sealed class StrategyProvidersSearchViewModel : NotifyPropertyChangedBase, IStrategyProvidersSearchViewModel
    {
        private string _searchText;
        private bool _isSearchVisible;

        public StrategyProvidersSearchViewModel()
        {
            // Clearing the text raises SearchTextChanged unless it was already null, so the list
            // is filtered again as the box hides.
            HideFilterCommand = new MobileCommand(() =>
            {
                SearchText = null;
                IsSearchVisible = false;
            });
        }

        public event Action SearchTextChanged;

        public string SearchText
        {
            get => _searchText;
            set
            {
                // Listeners are told only on a real change, so setting the same text twice filters
                // once.
                if (SetProperty(ref _searchText, value))
                    SearchTextChanged?.Invoke();
            }
        }

        public bool IsSearchVisible
        {
            get => _isSearchVisible;
            set => SetProperty(ref _isSearchVisible, value);
        }

        public IMobileCommand HideFilterCommand { get; }

        /// <summary>Whether a strategy's name or its provider's nickname contains the search text.</summary>
        public bool Matches(IStrategyProvider strategyProvider) =>
            string.IsNullOrEmpty(_searchText)
            || (strategyProvider.Name?.IndexOf(_searchText, StringComparison.CurrentCultureIgnoreCase) ?? -1) >= 0
            || (strategyProvider.Details?.UserNickname?.IndexOf(_searchText, StringComparison.CurrentCultureIgnoreCase) ?? -1) >= 0;
    }
}
