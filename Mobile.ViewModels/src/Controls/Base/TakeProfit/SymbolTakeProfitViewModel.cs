using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Controls.Base.TakeProfit
{
    /// <summary>A take profit: above the base price of a buy, below that of a sell.</summary>
    public class SymbolTakeProfitViewModel : SymbolProtectionViewModelBase, ISymbolTakeProfitViewModel
    {
        public SymbolTakeProfitViewModel(ISymbol symbol, Func<TradeSide> tradeSide, Func<decimal?> basePrice, Func<Size> size)
            : base(symbol, tradeSide, basePrice, size)
        {
        }

        protected override int DirectionForBuy => 1;

        protected override decimal MinDistance(ISymbol symbol) => symbol.MinTakeProfitDistance;
    }
}
