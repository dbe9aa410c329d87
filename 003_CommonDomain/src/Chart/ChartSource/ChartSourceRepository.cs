/*
 * Serves chart bars for one symbol and time frame through the tokens that CreateToken makes. A
 * token resolves the symbol and requests the latest page of history bars. It then subscribes to
 * the symbol's quotes and builds the live bar from each bid, and later history pages are put in
 * front on request. All server requests go out through the main-thread dispatcher. Loading, errors
 * and data changes are reported through the token's events, and disposing it stops the quote
 * subscription and drops pending replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Chart.ChartSource
{
    /// <summary>
    /// Chart data of the time-frame periods over the trading connection: history bars from the trading server
    /// (ProtoGetTrendbarsReq, the period's value its length in minutes), and the live bar built from the symbol's
    /// spot quotes (bids) while the token lives. Other periods (ticks, renko, range) report InvalidData.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartSourceRepository))]
    public class ChartSourceRepository : IChartSourceRepository
    {
        /// <summary>Bars a request asks for.</summary>
        public const int BarsPerRequest = 300;

        private readonly IServerCommunicator _communicator;
        private readonly ISymbolRepository _symbolRepository;
        private readonly ISpotQuoteSubscriptionManager _quoteSubscriptionManager;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ChartSourceRepository(IServerCommunicator communicator, ISymbolRepository symbolRepository,
            ISpotQuoteSubscriptionManager quoteSubscriptionManager, IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _communicator = communicator;
            _symbolRepository = symbolRepository;
            _quoteSubscriptionManager = quoteSubscriptionManager;
        }

        public IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod) => new Token(this, symbolName, framePeriod);

        private sealed class Token : IChartSourceToken
        {
            private readonly ChartSourceRepository _owner;
            private readonly List<TrendBar> _bars = new List<TrendBar>();
            private readonly TimeFrame? _timeFrame;
            private ISymbol _symbol;
            private ISubscription _quotes;
            private bool _disposed;

            public Token(ChartSourceRepository owner, string symbolName, ChartFramePeriod framePeriod)
            {
                _owner = owner;
                SymbolName = symbolName;
                FramePeriod = framePeriod;
                // Only standard and Heikin-Ashi time-frame periods have a time frame; any other
                // period fails at once with InvalidData, before any loading starts.
                _timeFrame = (framePeriod as StandardTimeFramePeriod)?.Value ?? (framePeriod as HeikinAshiTimeFramePeriod)?.Value;
                if (_timeFrame == null)
                {
                    Fail(ChartSourceErrorType.InvalidData);
                    return;
                }
                SetLoading(true);
                owner._symbolRepository.GetSymbolModelByName(symbolName, PublicCancellationToken.None).Completed += result =>
                {
                    if (_disposed)
                        return;
                    if (!result.Succeed)
                    {
                        Fail(ChartSourceErrorType.SymbolNotFound);
                        return;
                    }
                    _symbol = result.SymbolModel;
                    // The first request ends Length minutes after now, so the bar in progress is
                    // included.
                    Request(DateTime.UtcNow.AddMinutes(Length), bars =>
                    {
                        _bars.AddRange(bars);
                        // An empty first page means there is no history, so LoadHistoryAsync will
                        // then do nothing.
                        HasMoreHistory = bars.Count > 0;
                        IsInitialLoaded = true;
                        InitialLoaded.Raise();
                        if (_disposed)
                            return;
                        // Live updates start only after the history is in, so the live bar
                        // continues after the last history bar.
                        _symbol.QuotesChanged += OnQuotesChanged;
                        _quotes = _owner._quoteSubscriptionManager.SubscribeToSymbols(new[] { _symbol });
                    });
                };
            }

            public string SymbolName { get; }
            public ChartFramePeriod FramePeriod { get; }
            public int Count => _bars.Count;
            public bool IsInitialLoaded { get; private set; }
            public bool IsLoading { get; private set; }
            public bool HasMoreHistory { get; private set; }
            public ChartSourceErrorType? Error { get; private set; }

            public event Action InitialLoaded;
            public event Action<int> HistoryLoaded;
            public event Action<int, bool> LiveDataUpdated;
            public event Action ErrorHandled;
            public event Action IsLoadingChanged;

            private int Length => _timeFrame.Value.ToMinutes();

            public void LoadHistoryAsync()
            {
                // History loads only after the first page, one page at a time, and stops once a
                // page comes back empty.
                if (!IsInitialLoaded || IsLoading || !HasMoreHistory || _disposed)
                    return;
                SetLoading(true);
                // The next page ends at the open time of the oldest bar held.
                Request(_bars.Count > 0 ? _bars[0].OpenDateTime.DateTime : DateTime.UtcNow, bars =>
                {
                    // Older bars go to the front, which shifts every index by the count passed in
                    // HistoryLoaded.
                    _bars.InsertRange(0, bars);
                    HasMoreHistory = bars.Count > 0;
                    HistoryLoaded.Raise(bars.Count);
                });
            }

            /// <summary>
            /// Commands get a new list of the bars, so later changes to the list do not show in
            /// what they hold.
            /// </summary>
            public void InvokeCommand(IChartSourceCommand command) => command.Handle(new TrendBarsSourceData(_bars.ToList()));

            public void Dispose()
            {
                _disposed = true;
                if (_symbol != null)
                    _symbol.QuotesChanged -= OnQuotesChanged;
                _quotes?.Unsubscribe();
            }

            /// <summary>Asks for the bars with prices before the time, the latest BarsPerRequest of them (the range is a bar
            /// wider, as its first bar may have begun before it).</summary>
            private void Request(DateTime before, Action<List<TrendBar>> onBars)
            {
                // The time is treated as UTC whatever its Kind is.
                var to = new DateTimeOffset(DateTime.SpecifyKind(before, DateTimeKind.Utc));
                // Example: for a 60-minute frame the range starts 301 × 60 minutes before its end,
                // one bar more than the 300 asked for.
                var request = new ProtoGetTrendbarsReq
                {
                    SymbolId = _symbol.Id, Period = (ProtoTrendbarPeriod) Length, Count = BarsPerRequest,
                    FromTimestamp = to.AddMinutes(-(double) Length * (BarsPerRequest + 1)).ToUnixTimeMilliseconds(), ToTimestamp = to.ToUnixTimeMilliseconds()
                };
                // Sent from the main thread, where its reply comes (a chart may ask from the UI thread).
                _owner._mainThreadDispatcher.ExecuteAsync(() => _owner._communicator.SendRequest<ProtoGetTrendbarsRes>(request, response =>
                {
                    // After disposal a reply is dropped, and IsLoading is left as it was.
                    if (_disposed)
                        return;
                    SetLoading(false);
                    onBars(response.Trendbar.Select(ToTrendBar).ToList());
                }, _ => Fail(ChartSourceErrorType.Unknown)));
            }

            private static TrendBar ToTrendBar(ProtoTrendbar bar)
            {
                // Prices arrive as scaled integer deltas from the bar's low: open is (low + delta
                // open) / PriceScale, and the low itself is delta 0.
                double Price(ulong delta) => (bar.Low + (long) delta) / (double) QuotesUpdatingService.PriceScale;
                // The open time is counted in minutes since the Unix epoch, in UTC.
                return TrendBarFactory.Create(DateTime.UnixEpoch.AddMinutes(bar.UtcTimestampInMinutes),
                    Price(bar.DeltaOpen), Price(bar.DeltaHigh), Price(0), Price(bar.DeltaClose), bar.Volume);
            }

            /// <summary>A new bid moves the live bar, or opens the next one once the period has passed.</summary>
            private void OnQuotesChanged(QuoteType quoteType)
            {
                if (_disposed || _symbol.Bid == null)
                    return;
                // Only the bid drives the bar, whatever quote type changed.
                var price = (double) _symbol.Bid.Value.Value;
                var length = TimeSpan.FromMinutes(Length).Ticks;
                var now = DateTime.UtcNow;
                // Now is floored to a whole period since the epoch; for example, with 15-minute
                // bars, 10:37 gives 10:30.
                var open = new DateTime((now - DateTime.UnixEpoch).Ticks / length * length + DateTime.UnixEpoch.Ticks, DateTimeKind.Utc);
                var last = _bars.Count > 0 ? _bars[^1] : null;
                // A boundary later than the last bar's open starts a new bar. A bid in the same
                // period rebuilds the last bar: it keeps the open, widens high and low, sets the
                // close to the bid and adds one to the tick volume.
                var isNewBar = last == null || last.OpenDateTime.DateTime < open;
                var bar = isNewBar
                    ? TrendBarFactory.Create(open, price, price, price, price, 1)
                    : TrendBarFactory.Create(open, last.Open, Math.Max(last.High, price), Math.Min(last.Low, price), price, last.TickVolume + 1);
                bar.UtcLastUpdate = now;
                if (isNewBar)
                    _bars.Add(bar);
                else
                    _bars[^1] = bar;
                // Passes the count and whether a bar was added, so a listener can tell appends
                // from replacements.
                LiveDataUpdated.Raise(_bars.Count, isNewBar);
            }

            private void SetLoading(bool isLoading)
            {
                // IsLoadingChanged is raised only on an actual change.
                if (IsLoading == isLoading)
                    return;
                IsLoading = isLoading;
                IsLoadingChanged.Raise();
            }

            private void Fail(ChartSourceErrorType error)
            {
                // A failure ends loading and keeps the error; nothing in this token clears it
                // later.
                SetLoading(false);
                Error = error;
                ErrorHandled.Raise();
            }
        }
    }
}
