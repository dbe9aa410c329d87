/*
 * Drives the symbol overview's pattern card. It asks the Autochartist repository once for the
 * symbol's patterns and wraps each for display. The user can page through the patterns and narrow
 * them to one chart period. Two lists are kept, all patterns and the ones shown, with one index
 * into the shown list. Select clamps that index and is the single place that rebuilds the trade
 * panel and notifies the view and commands. Period chips are rebuilt from the patterns and call
 * back into the card, which toggles the filter and starts again at the first pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Autochartist;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    /// <summary>A chart period the pattern card can be narrowed to; a tap narrows to it, another tap shows all again.</summary>
    public interface IAutochartistTimeFrameViewModel : INotifyPropertyChanged
    {
        TimeFrame TimeFrame { get; }

        string Name { get; }

        bool IsSelected { get; }

        IMobileCommand ClickCommand { get; }
    }

    public sealed class AutochartistTimeFrameViewModel : NotifyPropertyChangedBase, IAutochartistTimeFrameViewModel
    {
        private bool _isSelected;

        public AutochartistTimeFrameViewModel(TimeFrame timeFrame, Action<AutochartistTimeFrameViewModel> click = null)
        {
            TimeFrame = timeFrame;
            // Without a click handler the command never executes, so a period can be shown
            // read-only; the handler gets this view model so the card knows which chip was tapped.
            ClickCommand = new MobileCommand(() => click?.Invoke(this), () => click != null);
        }

        public TimeFrame TimeFrame { get; }

        public string Name => TimeFrame.ToShortName();

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand ClickCommand { get; }
    }

    /// <summary>The chart patterns Autochartist found for the symbol, one at a time.</summary>
    public interface ISymbolOverviewAutochartistsCardViewModel : INotifyPropertyChanged
    {
        AutochartistViewModel AutochartistViewModel { get; }

        AutochartistViewModel LastFullyLoadedAutochartistViewModel { get; }

        bool IsLoadingAutochartistImage { get; }

        string SelectedAutochartistAndCountString { get; }

        IReadOnlyList<IAutochartistTimeFrameViewModel> TimeFrames { get; }

        IMobileCommand NextAutochartistCommand { get; }

        IMobileCommand PreviousAutochartistCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }

        /// <summary>The trade panel of the pattern shown (null without one).</summary>
        IBlotterTradeViewModel TradeViewModel { get; }

        bool IsVisible { get; }
    }

    /// <summary>
    /// Loads the symbol's patterns (by its Autochartist alias) and pages through them; the card is
    /// shown only when there is a pattern, and a tap opens its details.
    /// </summary>
    public sealed class SymbolOverviewAutochartistsCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewAutochartistsCardViewModel
    {
        private readonly ISymbol _symbol;
        private readonly MobileCommand _next;
        private readonly MobileCommand _previous;
        private readonly MobileCommand _showDetails;
        private readonly IBlotterTradeViewModelFactory _tradeFactory;
        private IReadOnlyList<AutochartistViewModel> _patterns = Array.Empty<AutochartistViewModel>();
        /// <summary>
        /// _allPatterns holds every loaded pattern; _patterns holds the ones under the current
        /// period filter, and is the same list when no filter is set.
        /// </summary>
        private IReadOnlyList<AutochartistViewModel> _allPatterns = Array.Empty<AutochartistViewModel>();
        /// <summary>
        /// Index into _patterns, kept in range by Select.
        /// </summary>
        private int _index;

        public SymbolOverviewAutochartistsCardViewModel(ISymbol symbol, IAutochartistRepository repository, string brokerName,
                                                        IUserTimeOffsetService userTime, INavigationService navigationService,
                                                        IBlotterTradeViewModelFactory tradeFactory = null)
        {
            _symbol = symbol;
            _tradeFactory = tradeFactory;
            // Next is enabled while a pattern follows the current one, previous while one precedes
            // it; Select re-raises both.
            _next = new MobileCommand(() => Select(_index + 1), () => _index + 1 < _patterns.Count);
            _previous = new MobileCommand(() => Select(_index - 1), () => _index > 0);
            // The details screen gets its own trade panel, built at the moment of the tap and
            // separate from TradeViewModel.
            _showDetails = new MobileCommand(() => navigationService.Navigate(new AutochartistDetailsViewModel(_symbol.Name, AutochartistViewModel, Trade(tradeFactory, AutochartistViewModel))),
                                             () => AutochartistViewModel != null);
            // Without a repository or an alias nothing is loaded and the card stays hidden; a
            // failed answer or one with no list leaves it hidden too.
            if (repository != null && !string.IsNullOrEmpty(symbol.AutochartistAlias))
                repository.GetAsync(symbol.AutochartistAlias, brokerName, PublicCancellationToken.None).Completed += result =>
                {
                    if (result.Succeed && result.Autochartists != null)
                        SetPatterns(result.Autochartists.Select(a => new AutochartistViewModel(a, userTime)).ToList());
                };
        }

        /// <summary>
        /// Null when the shown list is empty, since Select then leaves _index at 0.
        /// </summary>
        public AutochartistViewModel AutochartistViewModel => _index < _patterns.Count ? _patterns[_index] : null;

        public AutochartistViewModel LastFullyLoadedAutochartistViewModel => AutochartistViewModel;

        /// <summary>
        /// True while a pattern is shown whose image has not arrived yet.
        /// </summary>
        public bool IsLoadingAutochartistImage => AutochartistViewModel != null && AutochartistViewModel.ImageViewModel.Image == null;

        /// <summary>
        /// One-based position and count: index 1 of 3 patterns reads "2/3". Null when there is no
        /// pattern.
        /// </summary>
        public string SelectedAutochartistAndCountString => _patterns.Count == 0 ? null : $"{_index + 1}/{_patterns.Count}";

        public IReadOnlyList<IAutochartistTimeFrameViewModel> TimeFrames { get; private set; } = Array.Empty<IAutochartistTimeFrameViewModel>();

        public IMobileCommand NextAutochartistCommand => _next;

        public IMobileCommand PreviousAutochartistCommand => _previous;

        public IMobileCommand ShowDetailsCommand => _showDetails;

        /// <summary>
        /// Rebuilt by Select for each shown pattern; null without a factory or when the pattern has
        /// no direction.
        /// </summary>
        public IBlotterTradeViewModel TradeViewModel { get; private set; }

        public bool IsVisible => _patterns.Count > 0;

        /// <summary>A trade on the pattern's side (up: buy) with its predicted price as the take profit.</summary>
        private IBlotterTradeViewModel Trade(IBlotterTradeViewModelFactory factory, AutochartistViewModel pattern) =>
            factory == null || pattern?.Direction == null ? null
                : factory.Create(_symbol, pattern.Direction > 0 ? TradeSide.Buy : TradeSide.Sell, null,
                                 (decimal?)pattern.Autochartist.PredictionPriceFrom, MethodNames.AutochartistWindow);

        /// <summary>
        /// Replaces both lists, so any period filter is dropped. The chips are rebuilt unselected
        /// from the distinct non-null periods in the order they first appear: patterns on periods
        /// A, B, A give chips A and B.
        /// </summary>
        public void SetPatterns(IReadOnlyList<AutochartistViewModel> patterns)
        {
            _patterns = _allPatterns = patterns;
            TimeFrames = patterns.Select(p => p.TimeFrame).Where(t => t != null).Distinct()
                .Select(t => (IAutochartistTimeFrameViewModel)new AutochartistTimeFrameViewModel(t.Value, OnTimeFrameClicked)).ToList();
            // Select raises a change for every property, which is how the view learns of the new
            // TimeFrames.
            Select(0);
        }

        /// <summary>Narrows the patterns to the tapped period, or shows them all when it was the one picked.</summary>
        private void OnTimeFrameClicked(AutochartistTimeFrameViewModel timeFrame)
        {
            // Tapping the picked chip clears the filter and tapping any other picks it: with A
            // picked, tapping B picks B alone, and tapping A again shows all.
            var select = !timeFrame.IsSelected;
            // The loop's declared type casts each chip to the concrete class, which holds because
            // SetPatterns builds only those.
            foreach (AutochartistTimeFrameViewModel other in TimeFrames)
                other.IsSelected = select && other == timeFrame;
            // While a filter is on, patterns whose period is null drop out.
            _patterns = select ? _allPatterns.Where(p => p.TimeFrame == timeFrame.TimeFrame).ToList() : _allPatterns;
            Select(0);
        }

        private void Select(int index)
        {
            // Clamps to the shown list: 5 with three patterns becomes 2, and an empty list gives 0
            // through Max(0, -1).
            _index = Math.Max(0, Math.Min(index, _patterns.Count - 1));
            TradeViewModel = Trade(_tradeFactory, AutochartistViewModel);
            // An empty property name tells bindings that every property changed, covering the
            // pattern, counter, visibility, chips and trade panel at once.
            RaisePropertyChanged(string.Empty);
            _next.RaiseCanExecuteChanged();
            _previous.RaiseCanExecuteChanged();
            _showDetails.RaiseCanExecuteChanged();
        }
    }
}
