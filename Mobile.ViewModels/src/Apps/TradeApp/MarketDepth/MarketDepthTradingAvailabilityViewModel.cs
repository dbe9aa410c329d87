using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>
    /// Whether the symbol's market is open now (its depth is live) and, while it is closed, when
    /// the next session starts; read from the trading sessions calculator each time.
    /// </summary>
    public sealed class MarketDepthTradingAvailabilityViewModel : NotifyPropertyChangedBase
    {
        private readonly ISymbol _symbol;
        private readonly ITradingSessionsCalculator _sessions;

        public MarketDepthTradingAvailabilityViewModel(ISymbol symbol, ITradingSessionsCalculator sessions)
        {
            _symbol = symbol;
            _sessions = sessions;
        }

        /// <summary>True while the market is open, and while the sessions are not known yet.</summary>
        public bool IsTradingActive => _sessions == null || !_sessions.IsReady || _sessions.IsMarketOpenNow(_symbol);

        public DateTime? StartTimeOfNextSession => IsTradingActive ? (DateTime?)null : _sessions.GetStartTimeOfNextSession(_symbol).DateTime;

        public TimeSpan? TimeToNextOpenSession => IsTradingActive ? (TimeSpan?)null : _sessions.GetTimeTillNextSession(_symbol);

        /// <summary>Call when the time has moved on (a session may have opened or closed).</summary>
        public void Refresh() => RaisePropertyChanged(string.Empty);
    }
}
