using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Loading;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// The price panel: its bars' range fits the panel (auto scale), the bid and ask lines follow the
    /// symbol's quotes, the title shows the symbol, period and the last bar's prices.
    /// </summary>
    public sealed class MainPanelViewModel : PanelViewModelBase, IMainPanelViewModel, IScrollToDefaultPositionViewModel,
        ICloudsOfIchimokusViewModel, IUIThreadChartHangingRequestsWarningsViewModel, IChartHangingRequestsWarningsViewModel
    {
        public const string Id = "MainPanel";

        private readonly ChartContext _chartContext;
        private readonly ISymbol _symbol;
        private readonly PriceLineViewModel _bid, _ask;
        private readonly PanelTitleCollectionViewModel _titles;
        private readonly IndicatorLineCollectionViewModel _indicatorLines;
        private ScrollToDefaultPositionKind _scrollKind;

        public MainPanelViewModel(ChartContext chartContext, ChartContextViewModel chartContextViewModel, IChartColorsViewModel colorsViewModel,
            ChartOptionsViewModel chartOptionsViewModel, ISymbol symbol, ILoadingStatusProvider loadingStatusProvider, string title,
            IndicatorList.ChartIndicators indicators = null)
            : base(Id, chartContext, chartContextViewModel, colorsViewModel, chartOptionsViewModel, symbol?.DigitsInfo.Digits ?? 5)
        {
            _chartContext = chartContext;
            _symbol = symbol;
            _bid = new PriceLineViewModel(PanelContext, colorsViewModel);
            _ask = new PriceLineViewModel(PanelContext, colorsViewModel);
            _titles = new PanelTitleCollectionViewModel(title, chartContext.UIThreadDataManager, colorsViewModel, ScalePrecision);
            LoadingStatusViewModel = new LoadingStatusViewModel(loadingStatusProvider);
            _indicatorLines = new IndicatorLineCollectionViewModel(indicators ?? new IndicatorList.ChartIndicators(), PanelContext, chartContext.UIThreadDataManager);
            ScrollToTheEndCommand = new MobileCommand(() => _chartContext.ScrollToDefaultPosition(), () => _scrollKind != ScrollToDefaultPositionKind.Top);
            ShowLimitWarningDialogCommand = new MobileCommand(() => { }, () => false);
            ShowHangingRequestsDialogCommand = new MobileCommand(() => { }, () => false);
            if (_symbol != null)
                _symbol.QuotesChanged += OnQuotesChanged;
            _chartContext.Changed += OnChartChanged;
            chartOptionsViewModel.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(ShowTickVolume));
            OnQuotesChanged(default);
            OnChartChanged();
        }

        public IPlotTypeViewModel PlotTypeViewModel { get; } = new PlotTypeViewModel(ChartPlotType.CandleSticks);
        public ILoadingStatusViewModel LoadingStatusViewModel { get; }
        public bool ShowTickVolume => ChartOptionsViewModel.Options.HasFlag(ChartOption.TickVolume);
        public IPriceLineViewModelWrapper BidLineViewModelWrapper => _bid;
        public IPriceLineViewModelWrapper AskLineViewModelWrapper => _ask;
        public ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel => this;
        public IChartPriceScrollablesViewModel ChartPriceScrollables { get; } = new ChartPriceScrollablesViewModel();
        public IChartTargetViewModel TradingCentralTarget { get; } = new ChartTargetViewModel();
        public IChartTargetViewModel BbspTarget { get; } = new ChartTargetViewModel();
        public IUIThreadChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel => this;
        public IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel => this;
        public override IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel => _indicatorLines;
        public override IPanelTitleCollectionViewModel TitleCollectionViewModel => _titles;

        IEnumerable ICloudsOfIchimokusViewModel.Collection { get; } = Array.Empty<object>();

        public IChartHangingRequestsWarningsViewModel MainThreadViewModel => this;
        public bool HasHangingRequests => false;
        public IMobileCommand ShowHangingRequestsDialogCommand { get; }
        public IMobileCommand ShowLimitWarningDialogCommand { get; }

        public ScrollToDefaultPositionKind ScrollToDefaultPositionKind => _scrollKind;
        public IMobileCommand ScrollToTheEndCommand { get; }

        protected override MinMax? GetVisibleMinMax()
        {
            var data = ChartContext.UIThreadDataManager;
            var viewPort = ChartContext.ViewPort;
            var from = Math.Max(0, viewPort.XCoordinate.Index);
            var to = Math.Min(data.RecordCount - 1, viewPort.MaxVisibleIndex);
            if (to < from)
                return null;
            double min = double.MaxValue, max = double.MinValue;
            for (var i = from; i <= to; i++)
            {
                min = Math.Min(min, data.Low[i]);
                max = Math.Max(max, data.High[i]);
            }
            return new MinMax(min, max);
        }

        private void OnQuotesChanged(QuoteType _)
        {
            _bid.Price = (double?)_symbol?.Bid?.Value;
            _ask.Price = (double?)_symbol?.Ask?.Value;
        }

        private void OnChartChanged()
        {
            var kind = _chartContext.IsAtDefaultPosition ? ScrollToDefaultPositionKind.Top : ScrollToDefaultPositionKind.ScrollToCurrentPosition;
            if (kind == _scrollKind)
                return;
            _scrollKind = kind;
            RaisePropertyChanged(nameof(ScrollToDefaultPositionKind));
            ((MobileCommand)ScrollToTheEndCommand).RaiseCanExecuteChanged();
        }

        public override void Dispose()
        {
            if (_symbol != null)
                _symbol.QuotesChanged -= OnQuotesChanged;
            _chartContext.Changed -= OnChartChanged;
            _indicatorLines.Dispose();
            ((LoadingStatusViewModel)LoadingStatusViewModel).Dispose();
            base.Dispose();
        }
    }

    public sealed class PlotTypeViewModel : NotifyPropertyChangedBase, IPlotTypeViewModel
    {
        private ChartPlotType _plotType;

        public PlotTypeViewModel(ChartPlotType plotType)
        {
            _plotType = plotType;
        }

        public ChartPlotType PlotType
        {
            get => _plotType;
            set => SetProperty(ref _plotType, value);
        }
    }

    /// <summary>The labels of trades and alerts on the price panel; their owners add and remove them on the UI thread.</summary>
    public sealed class ChartPriceScrollablesViewModel : NotifyPropertyChangedBase, IChartPriceScrollablesViewModel, IChartPriceScrollableCollectionViewModel
    {
        private readonly Instrumentation.Collections.UIThreadCollection<IChartPriceScrollableViewModel> _items = new();
        private IChartPriceScrollableViewModel _topItem;

        public IChartPriceScrollableCollectionViewModel MainThreadViewModel => this;
        public IReadOnlyList<IChartPriceScrollableViewModel> Items => _items;

        public IChartPriceScrollableViewModel TopItem
        {
            get => _topItem;
            set => SetProperty(ref _topItem, value);
        }

        public bool IsWarningImageVisible => false;
        public IMobileCommand ShowLimitWarningDialogCommand { get; } = new MobileCommand(() => { }, () => false);

        public void Add(IChartPriceScrollableViewModel item) => _items.Add(item);

        /// <summary>A label that leaves the list is no longer picked.</summary>
        public void Remove(IChartPriceScrollableViewModel item)
        {
            if (_items.Remove(item) && ReferenceEquals(TopItem, item))
                TopItem = null;
        }
    }

    /// <summary>A target's level lines on the chart; none until a target is shown.</summary>
    public sealed class ChartTargetViewModel : NotifyPropertyChangedBase, IChartTargetViewModel, IChartTargetLevelsViewModel
    {
        private IEnumerable _levels = Array.Empty<object>();

        public IChartTargetLevelsViewModel MainThreadTradingCentralViewModel => this;

        public IEnumerable Levels
        {
            get => _levels;
            set => SetProperty(ref _levels, value);
        }
    }

    /// <summary>The price panel's title: the symbol and period, then the last bar's open, high, low and close.</summary>
    public sealed class PanelTitleCollectionViewModel : NotifyPropertyChangedBase, IPanelTitleCollectionViewModel, IPanelTitleViewModel
    {
        private readonly Mobile.AlgoModel.DataManager.IUIThreadDataManager _data;
        private readonly TitleValue[] _values;

        public PanelTitleCollectionViewModel(string title, Mobile.AlgoModel.DataManager.IUIThreadDataManager data, IChartColorsViewModel colorsViewModel, int digits)
        {
            Title = title;
            _data = data;
            ColorsViewModel = colorsViewModel;
            _values = new[] { "O", "H", "L", "C" }.Select(name => new TitleValue(name, digits, colorsViewModel)).ToArray();
            Titles = new IPanelTitleViewModel[] { this };
            data.DataChanged += Update;
            Update();
        }

        public IReadOnlyList<IPanelTitleViewModel> Titles { get; }
        public string Title { get; }
        public IReadOnlyList<IPanelTitleValueViewModel> Values => _values;
        public IChartColorsViewModel ColorsViewModel { get; }

        private void Update()
        {
            var last = _data.RecordCount - 1;
            var lists = new[] { _data.Open, _data.High, _data.Low, _data.Close };
            for (var i = 0; i < _values.Length; i++)
                _values[i].Set(last >= 0 ? lists[i][last] : null);
        }

        private sealed class TitleValue : NotifyPropertyChangedBase, IPanelTitleValueViewModel
        {
            private readonly string _name;
            private readonly int _digits;
            private readonly IChartColorsViewModel _colors;
            private double? _value;

            public TitleValue(string name, int digits, IChartColorsViewModel colors)
            {
                _name = name;
                _digits = digits;
                _colors = colors;
            }

            public string DisplayValue => _value.HasValue ? $"{_name}:{_value.Value.ToString("F" + _digits, System.Globalization.CultureInfo.InvariantCulture)}" : null;
            public bool IsVisible => _value.HasValue;
            public Core.Framework.Extension.System.Argb Argb => _colors.Configuration.PanelTitleForeground;

            public void Set(double? value)
            {
                if (SetProperty(ref _value, value, nameof(DisplayValue)))
                    RaisePropertyChanged(nameof(IsVisible));
            }
        }
    }
}
