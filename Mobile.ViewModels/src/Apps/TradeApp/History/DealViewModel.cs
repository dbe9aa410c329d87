/*
 * Defines the row contract the history list binds to, and its implementation over one closing
 * deal. The size text, the two times and the show-details command are built once in the
 * constructor. The symbol name, the side and the net P&L are read from the deal on each access.
 * The symbol status is the only live value: the row wraps the given source and, on Dispose,
 * releases both the wrapper and the source when the source is disposable, so the row owns that
 * source.
 */
using System;
using Common.Domain.Deals;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Traders;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealViewModel
    {
        string SymbolName { get; }
        IValueViewModel<string> FormattedSize { get; }
        TradeSide Side { get; }
        decimal NetPL { get; }
        IValueViewModel<DateTime?> OpeningTime { get; }
        IValueViewModel<DateTime?> ClosingTime { get; }
        IValueViewModel<ISymbolStatus> SymbolStatus { get; }
        IMobileCommand ShowDealDetailsCommand { get; }
    }

    /// <summary>A history row: a deal that closed (part of) a position.</summary>
    public sealed class DealViewModel : IDealViewModel, IDisposable
    {
        public DealViewModel(IClosingLightDeal deal, IValueSource<ISymbolStatus> symbolStatus, Action<IClosingLightDeal> showDetails)
        {
            Deal = deal;
            _symbolStatusSource = symbolStatus;
            SymbolStatus = new ValueSourceViewModel<ISymbolStatus>(symbolStatus);
            // In lots, as the positions show their sizes.
            FormattedSize = new ValueViewModel<string>(PositionViewModel.FormatSize(deal.ClosedSize?.Kind == Common.Domain.Sizes.DomainSizeKind.Stake ? deal.ClosedSize.Stake
                : deal.ClosedSize?.LotSize > 0 ? deal.ClosedSize.Volume / deal.ClosedSize.LotSize : deal.ClosedSize?.Volume ?? 0m));
            OpeningTime = new ValueViewModel<DateTime?>(deal.PositionOpenTime);
            ClosingTime = new ValueViewModel<DateTime?>(deal.ExecutionTime);
            // The command captures this deal and hands it to the caller's callback; the row itself
            // does not navigate.
            ShowDealDetailsCommand = new MobileCommand(() => showDetails(deal));
        }

        public IClosingLightDeal Deal { get; }
        public string SymbolName => Deal.Symbol?.Name;
        public IValueViewModel<string> FormattedSize { get; }

        /// <summary>The side of the position the deal closed (the deal itself trades the other way).</summary>
        public TradeSide Side => Deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;

        /// <summary>
        /// Uses the same PositionViewModel.Money conversion that the history footer applies to its
        /// sums.
        /// </summary>
        public decimal NetPL => PositionViewModel.Money(Deal.NetProfit);
        public IValueViewModel<DateTime?> OpeningTime { get; }
        public IValueViewModel<DateTime?> ClosingTime { get; }
        public ValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        IValueViewModel<ISymbolStatus> IDealViewModel.SymbolStatus => SymbolStatus;
        private readonly IValueSource<ISymbolStatus> _symbolStatusSource;
        public IMobileCommand ShowDealDetailsCommand { get; }

        public void Dispose()
        {
            SymbolStatus.Dispose();
            (_symbolStatusSource as IDisposable)?.Dispose();
        }
    }
}
