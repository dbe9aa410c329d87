/*
 * Wraps each pending order tab so the real tab is made by a factory lambda, handed to the shared
 * wrapper base together with the tab title. The lambda captures the symbol, services and time
 * service. Every property here reads through Content, the tab that lambda produced, so the
 * wrappers hold no state of their own.
 */
using Common.Domain.Symbols;
using Common.Domain.Time;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    /// <summary>The limit order tab, built off the UI thread (see NewOrderTabWrapperViewModel).</summary>
    public sealed class NewLimitPendingOrderTabWrapperViewModel : NewOrderTabWrapperViewModel<INewLimitPendingOrderTabViewModel>, INewLimitPendingOrderTabViewModel
    {
        public NewLimitPendingOrderTabWrapperViewModel(ISymbol symbol, NewOrderServices services, ITimeService timeService)
            : base(MobileStrings.Limit, () => new NewLimitPendingOrderTabViewModel(symbol, services, timeService))
        {
        }

        /// <summary>
        /// Forwards to the built tab; the entry price and expiry controls are reached through
        /// these.
        /// </summary>
        public IEntryPriceViewModel EntryPriceViewModel => Content.EntryPriceViewModel;

        public IPendingOrderExpiryViewModel ExpiryViewModel => Content.ExpiryViewModel;
    }
}

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    /// <summary>The stop order tab, built off the UI thread (see NewOrderTabWrapperViewModel).</summary>
    public sealed class NewStopPendingOrderTabWrapperViewModel : NewOrderTabWrapperViewModel<INewStopPendingOrderTabViewModel>, INewStopPendingOrderTabViewModel
    {
        /// <summary>
        /// Same shape as the limit wrapper, with the stop title and the stop tab.
        /// </summary>
        public NewStopPendingOrderTabWrapperViewModel(ISymbol symbol, NewOrderServices services, ITimeService timeService)
            : base(MobileStrings.Stop, () => new NewStopPendingOrderTabViewModel(symbol, services, timeService))
        {
        }

        public IEntryPriceViewModel EntryPriceViewModel => Content.EntryPriceViewModel;

        public IPendingOrderExpiryViewModel ExpiryViewModel => Content.ExpiryViewModel;
    }
}

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    /// <summary>
    /// The stop limit order tab, built off the UI thread (see NewOrderTabWrapperViewModel); its view
    /// binds the limit range through Content.
    /// </summary>
    public sealed class NewStopLimitPendingOrderTabWrapperViewModel : NewOrderTabWrapperViewModel<INewStopLimitPendingOrderTabViewModel>
    {
        /// <summary>
        /// Unlike the limit and stop wrappers, this one does not implement its tab interface, so
        /// LimitRange and DigitsInfoViewModel exist only on Content.
        /// </summary>
        public NewStopLimitPendingOrderTabWrapperViewModel(ISymbol symbol, NewOrderServices services, ITimeService timeService)
            : base(MobileStrings.StopLimit, () => new NewStopLimitPendingOrderTabViewModel(symbol, services, timeService))
        {
        }

        public IEntryPriceViewModel EntryPriceViewModel => Content.EntryPriceViewModel;

        public IPendingOrderExpiryViewModel ExpiryViewModel => Content.ExpiryViewModel;
    }
}
