using System;
using Common.Domain.Deals;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Traders;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealViewModel
    {
        string SymbolName { get; }
        IValueSource<string> FormattedSize { get; }
        TradeSide Side { get; }
        decimal NetPL { get; }
        IValueSource<DateTime?> OpeningTime { get; }
        IValueSource<DateTime?> ClosingTime { get; }
        IValueSource<ISymbolStatus> SymbolStatus { get; }
        IMobileCommand ShowDealDetailsCommand { get; }
    }

    /// <summary>A history row: a deal that closed (part of) a position.</summary>
    public sealed class DealViewModel : IDealViewModel, IDisposable
    {
        public DealViewModel(IClosingLightDeal deal, IValueSource<ISymbolStatus> symbolStatus, Action<IClosingLightDeal> showDetails)
        {
            Deal = deal;
            SymbolStatus = symbolStatus;
            FormattedSize = new ConstantValueSource<string>(PositionViewModel.FormatSize(deal.ClosedSize?.Kind == Common.Domain.Sizes.DomainSizeKind.Stake ? deal.ClosedSize.Stake : deal.ClosedSize?.Volume ?? 0m));
            OpeningTime = new ConstantValueSource<DateTime?>(deal.PositionOpenTime);
            ClosingTime = new ConstantValueSource<DateTime?>(deal.ExecutionTime);
            ShowDealDetailsCommand = new MobileCommand(() => showDetails(deal));
        }

        public IClosingLightDeal Deal { get; }
        public string SymbolName => Deal.Symbol?.Name;
        public IValueSource<string> FormattedSize { get; }

        /// <summary>The side of the position the deal closed (the deal itself trades the other way).</summary>
        public TradeSide Side => Deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;

        public decimal NetPL => Deal.NetProfit;
        public IValueSource<DateTime?> OpeningTime { get; }
        public IValueSource<DateTime?> ClosingTime { get; }
        public IValueSource<ISymbolStatus> SymbolStatus { get; }
        public IMobileCommand ShowDealDetailsCommand { get; }

        public void Dispose() => (SymbolStatus as IDisposable)?.Dispose();
    }
}
