/*
 * Opens the shared pattern details page from a blotter card, differing from its base only in the
 * analytics screen id it reports.
 */
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>The details of a chart pattern opened from a blotter item.</summary>
    public sealed class BlotterAutochartistDetailsViewModel : AutochartistDetailsViewModel
    {
        /// <summary>
        /// Takes the card's title as the symbol name and reuses the card's pattern and trade view
        /// models instead of building new ones.
        /// </summary>
        public BlotterAutochartistDetailsViewModel(string symbolName, AutochartistViewModel autochartistViewModel, IBlotterTradeViewModel tradeViewModel)
            : base(symbolName, autochartistViewModel, tradeViewModel)
        {
        }

        public override string AnalyticScreenId => "BlotterAutochartistDetails";
    }
}
