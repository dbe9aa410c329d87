/*
 * View models for the sheets that edit and create price alerts from the chart. The edit sheet
 * holds a price that the user changes in steps of the symbol's smallest price digit. The create
 * sheet reads the current ask and bid through the given functions whenever a command or a detail
 * line needs them. It then hands the chosen quote and condition to the create callback.
 */
using System;
using System.ComponentModel;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartEditPriceAlertSheetViewModel : INotifyPropertyChanged
    {
        decimal Price { get; set; }
        decimal PriceStep { get; }
        int? MaxDigitsAfterDot { get; }
    }

    public interface IChartCreatePriceAlertSheetViewModel : INotifyPropertyChanged
    {
        decimal Price { get; }
        string AskPriceAlertTitle { get; }
        string BidPriceAlertTitle { get; }
        string AskPriceAlertDetails { get; }
        string BidPriceAlertDetails { get; }
        IMobileCommand CreateAskPriceAlertCommand { get; }
        IMobileCommand CreateBidPriceAlertCommand { get; }
        bool LeaveHorizontalLine { get; set; }
    }

    /// <summary>The price of an alert being moved on the chart, stepped and shown in the symbol's digits.</summary>
    public sealed class ChartEditPriceAlertSheetViewModel : NotifyPropertyChangedBase, IChartEditPriceAlertSheetViewModel
    {
        private decimal _price;

        public ChartEditPriceAlertSheetViewModel(ISymbol symbol, decimal price)
        {
            _price = price;
            MaxDigitsAfterDot = symbol.DigitsInfo?.Digits;
            // Example: 5 digits give a step of 0.00001; without digits info the step is 1 and
            // MaxDigitsAfterDot is null.
            PriceStep = MaxDigitsAfterDot is int digits ? (decimal)Math.Pow(10, -digits) : 1m;
        }

        public decimal Price { get => _price; set => SetProperty(ref _price, value); }
        public decimal PriceStep { get; }
        public int? MaxDigitsAfterDot { get; }
    }

    /// <summary>
    /// Creates an alert at a price picked on the chart, on the ask or the bid: it fires when that quote crosses
    /// the price from where it is now (rises to it when below, falls to it when above).
    /// </summary>
    public sealed class ChartCreatePriceAlertSheetViewModel : NotifyPropertyChangedBase, IChartCreatePriceAlertSheetViewModel
    {
        private readonly ISymbol _symbol;
        private readonly Func<decimal?> _ask;
        private readonly Func<decimal?> _bid;
        private bool _leaveHorizontalLine;

        public ChartCreatePriceAlertSheetViewModel(ISymbol symbol, decimal price, Func<decimal?> ask, Func<decimal?> bid, Action<QuoteType, ConditionType> create)
        {
            _symbol = symbol;
            Price = price;
            _ask = ask;
            _bid = bid;
            // The quote is read again when the command runs, so the condition follows the quote at
            // that moment; a command can run only while its quote exists.
            CreateAskPriceAlertCommand = new MobileCommand(() => create(QuoteType.Ask, Condition(_ask())), () => _ask() != null);
            CreateBidPriceAlertCommand = new MobileCommand(() => create(QuoteType.Bid, Condition(_bid())), () => _bid() != null);
        }

        public decimal Price { get; }
        public string AskPriceAlertTitle => $"{MobileStrings.PriceAlerts}: Ask";
        public string BidPriceAlertTitle => $"{MobileStrings.PriceAlerts}: Bid";
        /// <summary>
        /// Built on each read from the current quote, and null while there is no quote.
        /// </summary>
        public string AskPriceAlertDetails => Details("Ask", _ask());
        public string BidPriceAlertDetails => Details("Bid", _bid());
        public IMobileCommand CreateAskPriceAlertCommand { get; }
        public IMobileCommand CreateBidPriceAlertCommand { get; }
        public bool LeaveHorizontalLine { get => _leaveHorizontalLine; set => SetProperty(ref _leaveHorizontalLine, value); }

        /// <summary>
        /// A quote equal to the price gives LessOrEqual. Example: a price of 1.1100 with the ask at
        /// 1.1050 gives GreaterOrEqual, and with the ask at 1.1150 gives LessOrEqual. A null quote
        /// compares false and gives LessOrEqual, a case the commands and Details keep out.
        /// </summary>
        private ConditionType Condition(decimal? quote) => quote < Price ? ConditionType.GreaterOrEqual : ConditionType.LessOrEqual;

        private string Details(string quote, decimal? now) => now == null ? null
            : $"{quote} {Condition(now).ToChar()} {_symbol.DigitsInfo?.FormatPrice(Price) ?? Price.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
    }
}
