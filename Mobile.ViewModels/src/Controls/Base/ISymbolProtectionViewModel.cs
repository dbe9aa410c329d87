using System.ComponentModel;
using Common.Domain.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>
    /// A protection (stop loss or take profit) of a new or changed order, entered as a distance in
    /// pips from the order's base price.
    /// </summary>
    public interface ISymbolProtectionViewModel : IProtectionViewModel
    {
        IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        IValueViewModel<decimal?> EstimatedPriceViewModel { get; }

        IValueViewModel<string> BalancePercent { get; }

        string GrossProfit { get; }

        /// <summary>The protection's price, or null when it is off or there is no base price.</summary>
        decimal? EstimatedPrice { get; }

        /// <summary>False while the protection is on and closer than the symbol allows.</summary>
        bool IsValid { get; }

        /// <summary>Call when the base price, side or size changed.</summary>
        void Recalculate();
    }
}
