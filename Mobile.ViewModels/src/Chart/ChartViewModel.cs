/*
 * Shows one symbol's chart. A token from the repository loads the bars. Each token event calls
 * ReadData, which asks the token to call back the Handle overload for its kind of data. That
 * overload replaces all bars in the shared data manager that the chart context and panels draw
 * from. Changing the period releases the token and loads again. Options and time-zone changes are
 * pushed into the context, and Dispose unsubscribes from everything this class subscribed to.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Themes;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// A chart of one symbol in one period: it loads the bars from the chart source, keeps them
    /// up to date, and holds the price panel (and the indicator panels) that draw them. Changing the
    /// period loads the bars again.
    /// </summary>
    public sealed class ChartViewModel : NotifyPropertyChangedBase, IChartViewModel, IPanelsCollectionViewModel, ILoadingStatusProvider, IChartSourceCommand, IChartFramePeriodViewModel, IDisposable
    {
        private readonly IChartSourceRepository _chartSourceRepository;
        /// <summary>
        /// The single store of bars. ChartContext reads it, and every Handle replaces its whole
        /// contents rather than appending.
        /// </summary>
        private readonly UIThreadDataManager _dataManager = new();
        private readonly ChartContextViewModel _chartContextViewModel;
        private readonly MainPanelViewModel _mainPanel;
        private readonly Options.IChartOptionsService _optionsService;
        private readonly Common.Domain.User.IUserTimeZoneOffsetSource _timeZone;
        /// <summary>
        /// The token for the current symbol and period; it is null before the first Load and after
        /// Dispose, which is why readers use ?.
        /// </summary>
        private IChartSourceToken _token;
        private bool _hasInvalidDataError;

        public ChartViewModel(IChartSourceRepository chartSourceRepository, ISymbol symbol, string symbolName, ChartFramePeriod framePeriod,
            ChartSize chartSize, Theme theme, ChartOption options, Common.Domain.Drawings.IMainThreadDrawingRepository drawingRepository = null,
            Options.IChartOptionsService optionsService = null, Common.Domain.User.IUserTimeZoneOffsetSource timeZone = null)
        {
            _chartSourceRepository = chartSourceRepository;
            _optionsService = optionsService;
            _timeZone = timeZone;
            SymbolName = symbolName;
            // The zoom service is given 8 converted to pixels and rounded.
            ChartContext = new ChartContext(_dataManager, chartSize, ZoomService.Create(Math.Round(8d.ToPixels())), drawingRepository, symbolName);
            ColorsViewModel = new ChartColorsViewModel(theme);
            ChartOptionsViewModel = new ChartOptionsViewModel(options);
            _chartContextViewModel = new ChartContextViewModel(ChartContext, framePeriod);
            // The title text is built once from the initial period.
            _mainPanel = new MainPanelViewModel(ChartContext, _chartContextViewModel, ColorsViewModel, ChartOptionsViewModel, symbol, this,
                $"{symbolName}, {framePeriod.ToShortName()}", Indicators);
            // Keeps the context's width equal to the price panel's width whenever the panel is
            // resized.
            _mainPanel.SizeProvider.SizeChanged += () => ChartContext.SetWidth(_mainPanel.SizeProvider.Width);
            if (optionsService != null)
                optionsService.Changed += OnOptionsChanged;
            if (timeZone != null)
                timeZone.Invalidated += OnTimeZoneChanged;
            // Called once directly so the offset is set even without a time-zone source; it is
            // then TimeSpan.Zero.
            OnTimeZoneChanged();
            // Load comes last because ReadData may run at once and needs the context, the panel
            // and the data manager to exist.
            Load();
        }

        public string SymbolName { get; }

        /// <summary>The indicators on this chart; the price panel draws their lines.</summary>
        public IndicatorList.ChartIndicators Indicators { get; } = new();
        public ChartContext ChartContext { get; }
        public ChartColorsViewModel ColorsViewModel { get; }
        IChartColorsViewModel IChartViewModel.ColorsViewModel => ColorsViewModel;
        public ChartOptionsViewModel ChartOptionsViewModel { get; }
        public IUIThreadDataManager DataManager => _dataManager;
        public ChartFramePeriod ChartFramePeriod
        {
            get => _chartContextViewModel.ChartFramePeriod;
            set => ChangePeriod(value);
        }
        public bool Initialized => true;
        public ISizeProvider SizeProvider { get; } = new SizeProvider();
        public IPanelsCollectionViewModel PanelsCollectionViewModel => this;
        public IMainPanelViewModel MainPanelViewModel => _mainPanel;
        public IReadOnlyList<IIndicatorPanelViewModel> IndicatorPanels { get; } = Array.Empty<IIndicatorPanelViewModel>();

        public bool HasInvalidDataError
        {
            get => _hasInvalidDataError;
            private set => SetProperty(ref _hasInvalidDataError, value);
        }

        /// <summary>
        /// False when there is no token, such as after Dispose.
        /// </summary>
        public bool IsLoading => _token?.IsLoading ?? false;
        public event Action IsLoadingChanged;

        /// <summary>Shows the chart in another period: the bars of the new period replace the old ones.</summary>
        public void ChangePeriod(ChartFramePeriod framePeriod)
        {
            // Picking the current period again does not reload.
            if (Equals(framePeriod, ChartFramePeriod))
                return;
            // The period is stored before Load, because Load reads ChartFramePeriod to create the
            // new token.
            _chartContextViewModel.ChartFramePeriod = framePeriod;
            Load();
            RaisePropertyChanged(nameof(ChartFramePeriod));
        }

        private void Load()
        {
            // The old token is released first, so its events can no longer write the previous
            // period's bars into the data manager.
            ReleaseToken();
            // Clearing the bars and the error flag means nothing from the previous period is shown
            // while the new one loads.
            _dataManager.Reset(Array.Empty<Common.Domain.TrendBars.TrendBar>());
            HasInvalidDataError = false;
            _token = _chartSourceRepository.CreateToken(SymbolName, ChartFramePeriod);
            _token.InitialLoaded += ReadData;
            _token.HistoryLoaded += OnHistoryLoaded;
            _token.LiveDataUpdated += OnLiveDataUpdated;
            _token.ErrorHandled += OnError;
            _token.IsLoadingChanged += RaiseIsLoadingChanged;
            // Covers a token that is already loaded when these handlers are attached, so its data
            // is read without waiting for an event.
            if (_token.IsInitialLoaded)
                ReadData();
            // Raised unconditionally because the new token's loading state may differ from the old
            // one's.
            RaiseIsLoadingChanged();
        }

        /// <summary>An open chart shows the user's options as they are changed (the options sheet, the options page).</summary>
        private void OnOptionsChanged() => ChartOptionsViewModel.Options = _optionsService.Options;

        /// <summary>The time labels are in the user's time zone (UTC without one) and follow its change in the settings.</summary>
        private void OnTimeZoneChanged() => ChartContext.UserTimeOffset = _timeZone?.Value ?? TimeSpan.Zero;

        /// <summary>
        /// The count is ignored, as is isNewBar in the live-update handler: each update reads the
        /// token's full data again.
        /// </summary>
        private void OnHistoryLoaded(int count) => ReadData();

        private void OnLiveDataUpdated(int count, bool isNewBar) => ReadData();

        /// <summary>
        /// Only InvalidData sets the flag; any other error, or none, clears it.
        /// </summary>
        private void OnError() => HasInvalidDataError = _token?.Error == ChartSourceErrorType.InvalidData;

        /// <summary>
        /// The token calls back whichever Handle overload fits its data, bars or ticks.
        /// </summary>
        private void ReadData() => _token?.InvokeCommand(this);

        void IChartSourceCommand.Handle(TrendBarsSourceData trendBarsSourceData) => _dataManager.Reset(trendBarsSourceData.TrendBars);

        /// <summary>Tick charts show each tick's bid as a bar of one price; ticks carry no time, so they are ordered by arrival.</summary>
        void IChartSourceCommand.Handle(TicksSourceData ticksSourceData)
        {
            // Example: ticks whose bids are 1.1, none, 1.2 give two bars, at DateTime.MinValue
            // plus 0 and plus 2 ticks. A tick without a bid is skipped, but the index keeps times
            // rising in arrival order.
            var bars = new List<Common.Domain.TrendBars.TrendBar>(ticksSourceData.Ticks.Count);
            for (var i = 0; i < ticksSourceData.Ticks.Count; i++)
                if (ticksSourceData.Ticks[i].Bid is { } bid)
                    bars.Add(Common.Domain.TrendBars.TrendBarFactory.Create(DateTime.MinValue.AddTicks(i), bid, 1));
            _dataManager.Reset(bars);
        }

        private void RaiseIsLoadingChanged()
        {
            IsLoadingChanged?.Invoke();
            RaisePropertyChanged(nameof(IsLoading));
        }

        /// <summary>
        /// Every handler is detached before Dispose, so a late event cannot reach this view model
        /// or touch the next token's data.
        /// </summary>
        private void ReleaseToken()
        {
            if (_token == null)
                return;
            _token.InitialLoaded -= ReadData;
            _token.HistoryLoaded -= OnHistoryLoaded;
            _token.LiveDataUpdated -= OnLiveDataUpdated;
            _token.ErrorHandled -= OnError;
            _token.IsLoadingChanged -= RaiseIsLoadingChanged;
            _token.Dispose();
            _token = null;
        }

        /// <summary>
        /// Unsubscribes from the options and time-zone sources, releases the token, and disposes
        /// the price panel created in the constructor.
        /// </summary>
        public void Dispose()
        {
            if (_optionsService != null)
                _optionsService.Changed -= OnOptionsChanged;
            if (_timeZone != null)
                _timeZone.Invalidated -= OnTimeZoneChanged;
            ReleaseToken();
            _mainPanel.Dispose();
        }
    }
}
