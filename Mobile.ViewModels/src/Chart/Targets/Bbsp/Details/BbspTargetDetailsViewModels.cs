/*
 * Builds the pages of a BBSP target and the parts they share with the chart's sheet: the header,
 * the common details, and the formatted price levels of long, short and neutral targets. Every
 * price goes through BbspPrices.Format. It uses the symbol's digit formatting when there is one,
 * falls back to invariant text, and prints "-" for a missing level. The page base subscribes to
 * the target's Updated event and raises a change with an empty name, which bindings treat as a
 * change of every property. The header, details and price properties build new objects from the
 * current data on every read, so the rebound page shows the updated target.
 */
using System;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals;
using Common.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details
{
    /// <summary>The head of a target's page: its term, symbol and publication date.</summary>
    public sealed class BbspTargetHeaderViewModel
    {
        public BbspTargetHeaderViewModel(IBbspTargetData data, ISymbol symbol, Core.Binding.Core.IMobileCommand showDetailsCommand = null)
        {
            ShowDetailsCommand = showDetailsCommand;
            // Any term other than Intraday is shown as short term.
            ChartType = data.Term == TargetTerm.Intraday ? "Intraday" : "Short term";
            // The symbol's name is preferred. Without a symbol, or when the symbol has no name,
            // the target's own alias is shown.
            SymbolTitle = symbol?.Name ?? data.SymbolAlias;
            // The date is passed on as given, with no parsing or conversion here.
            DateTimeString = data.Date;
        }

        public string ChartType { get; }
        public string SymbolTitle { get; }
        public string DateTimeString { get; }

        /// <summary>Opens the target's page (on the chart's sheet).</summary>
        public Core.Binding.Core.IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>What every target's page shows: the conviction, title, picture, description and its latest update.</summary>
    public sealed class BbspTargetCommonDetailsViewModel
    {
        public BbspTargetCommonDetailsViewModel(IBbspTargetData data)
        {
            // Null when the target has no rating, because ?. stops before ToString.
            Conviction = data.Rating?.ToString();
            TargetTitle = data.Title;
            ImageData = data.ImageData;
            Description = data.Description;
            DescriptionUpdate = data.DescriptionUpdate;
        }

        public string Conviction { get; }
        public string TargetTitle { get; }
        public byte[] ImageData { get; }
        public string Description { get; }
        public string DescriptionUpdate { get; }
        /// <summary>
        /// True for any non-empty update text. Null and an empty string both count as no update.
        /// </summary>
        public bool WasUpdated => !string.IsNullOrEmpty(DescriptionUpdate);
    }

    /// <summary>A price of a target as the symbol shows prices; "-" where the target gives none.</summary>
    internal static class BbspPrices
    {
        public static string Format(decimal? price, ISymbol symbol) =>
            price == null ? "-" : symbol?.DigitsInfo?.FormatPrice(price.Value) ?? price.Value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>A target's page, over the target of the symbol's alias: it follows the target's updates.</summary>
    public abstract class BbspTargetDetailsScreenViewModelBase : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private readonly IBbspTarget _target;

        protected BbspTargetDetailsScreenViewModelBase(IBbspTarget target, ISymbol symbol)
        {
            _target = target;
            Symbol = symbol;
            // An empty property name tells bindings that every property changed, so each derived
            // view model below is built again from the new data.
            target.Updated += () => RaisePropertyChanged(string.Empty);
        }

        protected ISymbol Symbol { get; }
        /// <summary>
        /// Read through the target each time, so after Updated every property sees the new data.
        /// </summary>
        protected IBbspTargetData Data => _target.Data;

        public abstract string AnalyticScreenId { get; }

        /// <summary>
        /// A new header on every read. It is built without a show-details command, which defaults
        /// to null.
        /// </summary>
        public BbspTargetHeaderViewModel HeaderViewModel => new BbspTargetHeaderViewModel(Data, Symbol);

        /// <summary>
        /// Rebuilt on each read, like the header, so the title, picture and update text follow the
        /// target's updates.
        /// </summary>
        public BbspTargetCommonDetailsViewModel CommonDetailsViewModel => new BbspTargetCommonDetailsViewModel(Data);
    }
}

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
    using Mobile.ViewModels.Chart.Targets.Bbsp.Details;

    public interface IBbspLongShortTargetDetailsScreenViewModel : INavigatableViewModel
    {
        BbspTargetHeaderViewModel HeaderViewModel { get; }
        BbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }
        BbspEstimatedProfitViewModel EstimatedProfitViewModel { get; }
        BbspLongShortPricesViewModel PricesViewModel { get; }
        ITargetTradeViewModel TradeViewModel { get; }
    }

    /// <summary>The distance from entry to target of a long or short target, e.g. "1.1050 (50.0 pips)"; null without both.</summary>
    public sealed class BbspEstimatedProfitViewModel
    {
        public BbspEstimatedProfitViewModel(IBbspTargetData data, ISymbol symbol)
        {
            if (data.Entry == null || data.Target == null)
                return;
            // The distance is the absolute gap divided by the pip size, rounded to one decimal
            // with halves going to even. For example, entry 1.1000, target 1.1050 and pip size
            // 0.0001 give 50, and a short target below its entry gives the same positive distance.
            // Without DigitsInfo only the target price is shown.
            var pips = symbol?.DigitsInfo == null ? (decimal?)null : Math.Round(Math.Abs(data.Target.Value - data.Entry.Value) / symbol.DigitsInfo.PipSize, 1);
            // The pip count is printed with InvariantCulture, so its separator matches the
            // invariant fallback of the price.
            Value = pips == null ? BbspPrices.Format(data.Target, symbol) : $"{BbspPrices.Format(data.Target, symbol)} ({pips.Value.ToString(CultureInfo.InvariantCulture)} pips)";
        }

        public string Value { get; }
    }

    /// <summary>The levels of a long or short target.</summary>
    public sealed class BbspLongShortPricesViewModel
    {
        public BbspLongShortPricesViewModel(IBbspTargetData data, ISymbol symbol)
        {
            // Each level is formatted on its own, so one missing level shows "-" while the others
            // still show their prices.
            EntryPrice = BbspPrices.Format(data.Entry, symbol);
            TargetPrice = BbspPrices.Format(data.Target, symbol);
            MaxTargetPrice = BbspPrices.Format(data.TargetMax, symbol);
            MinTargetPrice = BbspPrices.Format(data.TargetMin, symbol);
            AlternativeTargetPrice = BbspPrices.Format(data.TargetAlt, symbol);
            ConfirmationPrice = BbspPrices.Format(data.ConfirmationLevel, symbol);
            PivotPrice = BbspPrices.Format(data.Pivot, symbol);
        }

        public string EntryPrice { get; }
        public string TargetPrice { get; }
        public string MaxTargetPrice { get; }
        public string MinTargetPrice { get; }
        public string AlternativeTargetPrice { get; }
        public string ConfirmationPrice { get; }
        public string PivotPrice { get; }
    }

    /// <summary>The page of a long or short target: its levels, the distance to the target and a way to trade it.</summary>
    public sealed class BbspLongShortTargetDetailsScreenViewModel : BbspTargetDetailsScreenViewModelBase, IBbspLongShortTargetDetailsScreenViewModel
    {
        public BbspLongShortTargetDetailsScreenViewModel(IBbspTarget target, ISymbol symbol, ITargetTradeViewModel tradeViewModel)
            : base(target, symbol)
        {
            // Only the trade panel is kept for the life of the page. It is not rebuilt when the
            // target updates, so it keeps the stop and take profit it was created with.
            TradeViewModel = tradeViewModel;
        }

        public override string AnalyticScreenId => "BbspLongShortTargetDetails";
        /// <summary>
        /// Rebuilt from the current data on every read, so after an update the distance follows the
        /// new entry and target.
        /// </summary>
        public BbspEstimatedProfitViewModel EstimatedProfitViewModel => new BbspEstimatedProfitViewModel(Data, Symbol);
        /// <summary>
        /// Rebuilt on every read as well, so the seven levels follow the target's updates.
        /// </summary>
        public BbspLongShortPricesViewModel PricesViewModel => new BbspLongShortPricesViewModel(Data, Symbol);
        public ITargetTradeViewModel TradeViewModel { get; }
    }
}

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral
{
    using Mobile.ViewModels.Chart.Targets.Bbsp.Details;

    public interface IBbspNeutralTargetDetailsScreenViewModel : INavigatableViewModel
    {
        BbspTargetHeaderViewModel HeaderViewModel { get; }
        BbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }
        BbspNeutralPricesViewModel PricesViewModel { get; }
    }

    /// <summary>The resistance and support levels of a neutral target.</summary>
    public sealed class BbspNeutralPricesViewModel
    {
        public BbspNeutralPricesViewModel(IBbspTargetData data, ISymbol symbol)
        {
            // Resistances and supports are formatted one by one, and each absent level shows as
            // "-".
            ResistPrice = BbspPrices.Format(data.Resist, symbol);
            Resist2Price = BbspPrices.Format(data.Resist2, symbol);
            Resist3Price = BbspPrices.Format(data.Resist3, symbol);
            SupportPrice = BbspPrices.Format(data.Support, symbol);
            Support2Price = BbspPrices.Format(data.Support2, symbol);
            Support3Price = BbspPrices.Format(data.Support3, symbol);
        }

        public string ResistPrice { get; }
        public string Resist2Price { get; }
        public string Resist3Price { get; }
        public string SupportPrice { get; }
        public string Support2Price { get; }
        public string Support3Price { get; }
    }

    /// <summary>The page of a neutral target: its resistance and support levels.</summary>
    public sealed class BbspNeutralTargetDetailsScreenViewModel : BbspTargetDetailsScreenViewModelBase, IBbspNeutralTargetDetailsScreenViewModel
    {
        public BbspNeutralTargetDetailsScreenViewModel(IBbspTarget target, ISymbol symbol) : base(target, symbol)
        {
        }

        public override string AnalyticScreenId => "BbspNeutralTargetDetails";
        /// <summary>
        /// New on every read, so an Updated notification from the base brings in the new levels.
        /// </summary>
        public BbspNeutralPricesViewModel PricesViewModel => new BbspNeutralPricesViewModel(Data, Symbol);
    }
}
