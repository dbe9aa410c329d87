/*
 * Turns a chart-pattern blotter item into a card. It wraps the pattern in a display view model and
 * derives a trade side from the pattern's direction. It asks the context's trade factory for a
 * trade panel only when the item carries a symbol model. The details command hands the same
 * pattern and trade view models to a details page, so card and page share those objects. The
 * settings command opens a filter that the context builds.
 */
using Common.Domain.Blotter.Events;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    public interface IAutochartistItemViewModel : IBlotterCardViewModel
    {
        AutochartistViewModel AutochartistViewModel { get; }
        bool IsSymbolApplicable { get; }
        bool IsInVisibleArea { get; set; }
        IBlotterTradeViewModel TradeViewModel { get; }
        IMobileCommand ShowDetailsCommand { get; }
        IMobileCommand ShowSettingsCommand { get; }
    }

    /// <summary>
    /// A chart pattern found on a symbol: the card trades in the pattern's direction when the account
    /// has the symbol; its details open the pattern's page, its settings the blotter's filter.
    /// </summary>
    public sealed class AutochartistItemViewModel : BlotterCardViewModel<IAutochartistBlotterItem>, IAutochartistItemViewModel
    {
        public AutochartistItemViewModel(IAutochartistBlotterItem item, BlotterItemContext context) : base(item, context)
        {
            AutochartistViewModel = new AutochartistViewModel(item.Autochartist);
            // Any negative direction sells, and zero or positive buys: -1 gives Sell, 0 gives Buy.
            var side = item.Autochartist.Direction < 0 ? TradeSide.Sell : TradeSide.Buy;
            // Without a symbol model no panel is made, and IsSymbolApplicable then reports false.
            TradeViewModel = item.SymbolModel == null ? null
                : context.TradeViewModelFactory.Create(item.SymbolModel, side, null, null, MethodNames.BlotterAutochartist);
            ShowDetailsCommand = new MobileCommand(() => context.NavigationService.Navigate(
                new BlotterAutochartistDetailsViewModel(Title, AutochartistViewModel, TradeViewModel)));
            ShowSettingsCommand = new MobileCommand(() => context.NavigationService.Navigate(context.CreateFilter()));
        }

        /// <summary>
        /// Falls back to the pattern's raw symbol alias when no symbol model is known.
        /// </summary>
        public override string Title => Data.SymbolModel?.Name ?? Data.Autochartist.SymbolAlias;
        public AutochartistViewModel AutochartistViewModel { get; }
        public bool IsSymbolApplicable => TradeViewModel != null;

        /// <summary>Set by the card while it is on the screen.</summary>
        public bool IsInVisibleArea { get; set; }

        public IBlotterTradeViewModel TradeViewModel { get; }
        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShowSettingsCommand { get; }
    }
}
