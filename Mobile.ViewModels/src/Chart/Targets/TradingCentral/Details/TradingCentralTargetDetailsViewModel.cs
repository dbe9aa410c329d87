/*
 * Backs the detail page of one market idea. The displayed strings are computed each time they are
 * read from the current target, so the page stays in step with it. A single subscription to the
 * target's Updated event raises a change for every property at once. The image view model is
 * created only once, in the constructor.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Details
{
    /// <summary>
    /// The page of a market idea: symbol and target price, publication time in the user's time, the story, its
    /// picture (when the idea has one), a way to trade it, and the disclaimer.
    /// </summary>
    public class TradingCentralTargetDetailsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private readonly ITradingCentralTarget _target;
        private readonly ISymbol _symbol;
        private readonly IUserTimeOffsetService _userTime;

        public TradingCentralTargetDetailsViewModel(ITradingCentralTarget target, ISymbol symbol, ITargetTradeViewModel tradeViewModel, IUserTimeOffsetService userTime = null)
        {
            _target = target;
            _symbol = symbol;
            _userTime = userTime;
            TradeViewModel = tradeViewModel;
            // With no image URL, there is no image view model and the picture stays null.
            ImageViewModel = string.IsNullOrEmpty(target.ImageUrl) ? null : new AutochartistImageViewModel(target.ImageUrl);
            // An empty property name signals that all properties changed, so bindings re-read
            // every getter.
            target.Updated += () => RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// This is virtual so that subclasses can report another screen id.
        /// </summary>
        public virtual string AnalyticScreenId => "TradingCentralTargetDetails";

        /// <summary>
        /// Formats the same way as the chart sheet: symbol name alone when there is no target
        /// price, otherwise the price by the symbol's digits, or in invariant culture.
        /// </summary>
        public string SymbolNameAndTargetPrice => _target.TargetPrice == null
            ? _symbol?.Name
            : $"{_symbol?.Name} {_symbol?.DigitsInfo?.FormatPrice(_target.TargetPrice.Value) ?? _target.TargetPrice.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}";

        /// <summary>
        /// Shown in UTC when no user-time service was given.
        /// </summary>
        public string UserDateTimeString => (_userTime?.UtcToUserTime(_target.UtcPublishTime) ?? _target.UtcPublishTime).ToString("HH:mm dd.MM.yyyy");

        /// <summary>
        /// These fields are null when the target has no story.
        /// </summary>
        public string TargetTitle => _target.Story?.Title;
        public string Summary => _target.Story?.Summary;
        public string Details => _target.Story?.DetailsSeparatedByBlankLines;
        public string Disclaimer => MobileStrings.NotFinancialAdviserDisclaimer;
        public AutochartistImageViewModel ImageViewModel { get; }
        public ITargetTradeViewModel TradeViewModel { get; }
    }
}
