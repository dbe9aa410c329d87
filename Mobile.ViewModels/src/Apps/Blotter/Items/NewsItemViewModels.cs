/*
 * Cards for news-like events. A generic news card shows the item's title, summary and picture and
 * opens its HTML description. Broker message and economic calendar cards add a button for the
 * symbols a currency affects, or a trade panel. Subclasses change what the details command opens
 * by overriding CreateDetails, which the command calls at each tap rather than once. Navigation,
 * factories and user time all come from the shared context.
 */
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.BrokerMessages;
using Common.Domain.Blotter.Events.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Browser.HtmlViewer;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews
{
    /// <summary>A news card: title, summary, picture; tapping it opens the whole story.</summary>
    public interface IFxStreetNewsItemViewModel : IBlotterCardViewModel
    {
        string Summary { get; }
        BlotterImageViewModel ImageViewModel { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>
    /// TItem narrows Data, so subclasses read their own item's fields without casts.
    /// </summary>
    public class NewsItemViewModel<TItem> : BlotterCardViewModel<TItem>, IFxStreetNewsItemViewModel where TItem : IBlotterNewsItem
    {
        public NewsItemViewModel(TItem item, BlotterItemContext context) : base(item, context)
        {
            ImageViewModel = new BlotterImageViewModel(item.ImageUrl);
            // The page is built at each tap by the virtual CreateDetails, so a subclass override
            // takes effect even though this base constructor runs first.
            ShowDetailsCommand = new MobileCommand(() => context.NavigationService.Navigate(CreateDetails()));
        }

        public override string Title => Data.Title;
        public string Summary => Data.Summary;
        public BlotterImageViewModel ImageViewModel { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        /// <summary>
        /// The plain card shows the item's HTML description in a viewer.
        /// </summary>
        protected virtual object CreateDetails() => new HtmlViewerViewModel(Data.HtmlDescription);
    }
}

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;

    public interface IBrokerNewsItemViewModel : IFxStreetNewsItemViewModel
    {
    }

    public interface IBrokerNewsAffectedSymbolsItemViewModel : IBrokerNewsItemViewModel
    {
        IMobileCommand ShowAffectedSymbolsCommand { get; }
    }

    public interface IBrokerNewsCreateOrderItemViewModel : IBrokerNewsItemViewModel
    {
        bool IsSymbolApplicable { get; }
        bool IsInVisibleArea { get; set; }
        IBlotterTradeViewModel TradeViewModel { get; }
    }

    /// <summary>A message of the broker.</summary>
    public sealed class BrokerNewsItemViewModel : NewsItemViewModel<IBrokerMessageNewsItem>, IBrokerNewsItemViewModel
    {
        public BrokerNewsItemViewModel(IBrokerMessageNewsItem item, BlotterItemContext context) : base(item, context)
        {
        }
    }

    /// <summary>A broker message about a currency: a button lists the symbols it concerns.</summary>
    public sealed class BrokerNewsAffectedSymbolsItemViewModel : NewsItemViewModel<IBrokerMessageAffectedSymbolNewsItem>, IBrokerNewsAffectedSymbolsItemViewModel
    {
        public BrokerNewsAffectedSymbolsItemViewModel(IBrokerMessageAffectedSymbolNewsItem item, BlotterItemContext context) : base(item, context)
        {
            // The list is keyed by the message's symbol, and a new one is built on each tap.
            ShowAffectedSymbolsCommand = new MobileCommand(() => context.NavigationService.Navigate(context.AffectedSymbolListFactory.Create(item.Symbol)));
        }

        public IMobileCommand ShowAffectedSymbolsCommand { get; }

        /// <summary>
        /// The details page also gets the list factory and navigation, so it can open the same
        /// symbol list from inside the page.
        /// </summary>
        protected override object CreateDetails() =>
            new ShowAffectedSymbolsHtmlViewModel(Data.HtmlDescription, Data.Symbol, Context.AffectedSymbolListFactory, Context.NavigationService);
    }

    /// <summary>A broker's trade idea: the card trades it from its own panel when the account has the symbol.</summary>
    public sealed class BrokerNewsCreateOrderItemViewModel : NewsItemViewModel<IBrokerMessageCreateNewOrderItem>, IBrokerNewsCreateOrderItemViewModel
    {
        public BrokerNewsCreateOrderItemViewModel(IBrokerMessageCreateNewOrderItem item, BlotterItemContext context) : base(item, context)
        {
            // Uses the message's own trade side, with both optional arguments null. Without a
            // symbol model no panel is made, and IsSymbolApplicable then reports false.
            TradeViewModel = item.SymbolModel == null ? null
                : context.TradeViewModelFactory.Create(item.SymbolModel, item.TradeSide, null, null, Common.Domain.Trading.MethodNames.BlotterCustomBrokerMessage);
        }

        public bool IsSymbolApplicable => TradeViewModel != null;

        /// <summary>Set by the card while it is on the screen.</summary>
        public bool IsInVisibleArea { get; set; }

        public IBlotterTradeViewModel TradeViewModel { get; }

        /// <summary>
        /// The details page receives the trade factory, the symbol and the side rather than the
        /// card's TradeViewModel.
        /// </summary>
        protected override object CreateDetails() =>
            new CreateOrderHtmlViewModel(Data.HtmlDescription, Data.SymbolModel, Data.TradeSide, null, null, Context.TradeViewModelFactory);
    }
}

namespace Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar
{
    public interface IEconomicCalendarItemViewModel : IBlotterCardViewModel
    {
        string CountryCode { get; }
        string Currency { get; }
        INewsInfoViewModel NewsInfoViewModel { get; }
        IMobileCommand ShowDetailsCommand { get; }
        IMobileCommand ShowAffectedSymbolsCommand { get; }
    }

    /// <summary>An economic event: its results, and the symbols of its currency.</summary>
    public sealed class EconomicCalendarItemViewModel : BlotterCardViewModel<IEconomicCalendarBlotterItem>, IEconomicCalendarItemViewModel
    {
        public EconomicCalendarItemViewModel(IEconomicCalendarBlotterItem item, BlotterItemContext context) : base(item, context)
        {
            // Event times are shown through the context's user time.
            NewsInfoViewModel = new NewsInfoViewModel(item.EventInfo, context.UserTime);
            ShowDetailsCommand = new MobileCommand(() => context.NavigationService.Navigate(new HtmlViewerViewModel(item.EventInfo.HtmlDescription)));
            // The symbol list is keyed by the event's currency.
            ShowAffectedSymbolsCommand = new MobileCommand(() => context.NavigationService.Navigate(context.AffectedSymbolListFactory.Create(item.EventInfo.Currency)));
        }

        public override string Title => Data.EventInfo.Name;
        public string CountryCode => Data.EventInfo.CountryCode;
        public string Currency => Data.EventInfo.Currency;
        public INewsInfoViewModel NewsInfoViewModel { get; }
        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShowAffectedSymbolsCommand { get; }
    }
}
