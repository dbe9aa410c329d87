using System;
using System.ComponentModel;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>The line over a symbol's screens that says why it cannot be traded now.</summary>
    public interface ISymbolStatusMessageViewModel : INotifyPropertyChanged
    {
        string Message { get; }

        bool IsMessageVisible { get; }
    }

    /// <summary>The status line of the symbol overview.</summary>
    public interface ISymbolStatusMessageForSymbolOverviewViewModel : ISymbolStatusMessageViewModel
    {
    }

    /// <summary>
    /// Follows the symbol's status: the message is the state's tooltip, shown while the symbol is
    /// not open for trading.
    /// </summary>
    public sealed class SymbolStatusMessageViewModel : NotifyPropertyChangedBase, ISymbolStatusMessageForSymbolOverviewViewModel, IDisposable
    {
        private readonly IValueSourcePerDependency<ISymbolStatus> _status;

        public SymbolStatusMessageViewModel(IValueSourcePerDependency<ISymbolStatus> status)
        {
            _status = status;
            _status.Invalidated += OnInvalidated;
        }

        private SymbolState State => _status.Value?.SymbolState ?? SymbolState.Unknown;

        public string Message => IsMessageVisible ? State.ToToolTip() : null;

        public bool IsMessageVisible => State != SymbolState.TradingEnabledAndMarketOpen;

        private void OnInvalidated()
        {
            RaisePropertyChanged(nameof(Message));
            RaisePropertyChanged(nameof(IsMessageVisible));
        }

        public void Dispose()
        {
            _status.Invalidated -= OnInvalidated;
            _status.Dispose();
        }
    }
}
