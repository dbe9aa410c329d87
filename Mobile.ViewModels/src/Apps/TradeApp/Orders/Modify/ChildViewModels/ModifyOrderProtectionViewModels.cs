using System;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    /// <summary>The take profit of a pending order being changed, with its distance from the current price.</summary>
    public interface IModifyOrderTakeProfitViewModel : ISymbolTakeProfitViewModel
    {
        IValueViewModel<decimal?> EstimatedDistanceViewModel { get; }
    }

    /// <summary>The stop loss of a pending order being changed, with its distance from the current price.</summary>
    public interface IModifyOrderStopLossViewModel : ISymbolStopLossViewModel
    {
        IValueViewModel<decimal?> EstimatedDistanceViewModel { get; }
    }

    /// <summary>A pending order's take profit; the distance is in pips from the market price.</summary>
    public sealed class ModifyOrderTakeProfitViewModel : SymbolTakeProfitViewModel, IModifyOrderTakeProfitViewModel
    {
        private readonly Func<decimal?> _marketPrice;
        private readonly ValueViewModel<decimal?> _distance = new ValueViewModel<decimal?>();

        public ModifyOrderTakeProfitViewModel(ISymbol symbol, Func<TradeSide> tradeSide, Func<decimal?> basePrice, Func<Size> size, Func<decimal?> marketPrice)
            : base(symbol, tradeSide, basePrice, size)
        {
            _marketPrice = marketPrice;
        }

        public IValueViewModel<decimal?> EstimatedDistanceViewModel => _distance;

        public void UpdateDistance() => _distance.Value = DistanceInPips(EstimatedPrice, _marketPrice?.Invoke(), Symbol);

        internal static decimal? DistanceInPips(decimal? price, decimal? market, ISymbol symbol) =>
            price == null || market == null || symbol?.DigitsInfo == null ? (decimal?)null
                : Math.Round(Math.Abs(price.Value - market.Value) / symbol.DigitsInfo.PipSize, 1);
    }

    /// <summary>A pending order's stop loss; the distance is in pips from the market price.</summary>
    public sealed class ModifyOrderStopLossViewModel : SymbolStopLossViewModel, IModifyOrderStopLossViewModel
    {
        private readonly Func<decimal?> _marketPrice;
        private readonly ValueViewModel<decimal?> _distance = new ValueViewModel<decimal?>();

        public ModifyOrderStopLossViewModel(ISymbol symbol, Func<TradeSide> tradeSide, Func<decimal?> basePrice, Func<Size> size,
                                            IValueViewModel<StopLossState> stopLossState, Func<decimal?> marketPrice)
            : base(symbol, tradeSide, basePrice, size, stopLossState)
        {
            _marketPrice = marketPrice;
        }

        public IValueViewModel<decimal?> EstimatedDistanceViewModel => _distance;

        public void UpdateDistance() => _distance.Value = ModifyOrderTakeProfitViewModel.DistanceInPips(EstimatedPrice, _marketPrice?.Invoke(), Symbol);
    }
}
