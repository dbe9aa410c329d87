using System.Globalization;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>
    /// Money and percent texts shared by the copy screens.
    /// </summary>
    public static class CopyFormat
    {
        public static string Money(decimal? amount, int digits, string currency = null)
        {
            if (amount == null)
                return null;
            var text = amount.Value.ToString("N" + digits, CultureInfo.CurrentCulture);
            return currency == null ? text : text + " " + currency;
        }

        /// <summary>
        /// A size in lots, as the trade app shows sizes: the copy messages carry no lot size, so it is that of the
        /// symbol of the same name at the account's broker; in units until it is known, or when the broker has none.
        /// </summary>
        public static IValueViewModel<string> Lots(ISymbolRepository symbols, string symbolName, decimal volume)
        {
            var size = new ValueViewModel<string>(PositionViewModel.FormatSize(volume));
            symbols.GetSymbolModelByName(symbolName, PublicCancellationToken.None).Completed += result =>
            {
                if (result.Succeed && result.SymbolModel.LotSize > 0)
                    size.Value = PositionViewModel.FormatSize(volume / result.SymbolModel.LotSize);
            };
            return size;
        }

        /// <summary>Money with its digits, as the trade app's rows show it.</summary>
        public static decimal? RoundedMoney(decimal? amount, int digits) => amount == null ? null : PositionViewModel.WithDigits(amount.Value, digits);

        /// <summary>Fee percents come from the domain as percents (2.5 means 2.5%).</summary>
        public static string Percent(decimal percent) => (percent / 100m).ToString("0.00%", CultureInfo.CurrentCulture);
    }
}
