/*
 * Wraps the Elronex deal ticket tab. The base class receives the Market title and a factory for
 * the real tab view model, and every member here forwards to that Content. IsMarketOrder reads and
 * writes straight through, so the inner view model holds the only state.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    /// <summary>The deal ticket tab, built off the UI thread (see NewOrderTabWrapperViewModel).</summary>
    public sealed class ElronexNewDealTicketTabViewModelWrapperViewModel : NewOrderTabWrapperViewModel<IElronexNewDealTicketTabViewModel>, IElronexNewDealTicketTabViewModel
    {
        public ElronexNewDealTicketTabViewModelWrapperViewModel(ISymbol symbol, NewOrderServices services)
            : base(MobileStrings.Market, () => new ElronexNewDealTicketTabViewModel(symbol, services))
        {
        }

        public string TabInfoMessage => Content.TabInfoMessage;

        public IValueViewModel<Quote?> VwapBidViewModel => Content.VwapBidViewModel;

        public IValueViewModel<Quote?> VwapAskViewModel => Content.VwapAskViewModel;

        /// <summary>
        /// There is no local backing field; both get and set go to Content, so whatever the inner
        /// view model stores is what this property shows.
        /// </summary>
        public bool IsMarketOrder
        {
            get => Content.IsMarketOrder;
            set => Content.IsMarketOrder = value;
        }
    }
}
