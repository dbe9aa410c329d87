/*
 * Maps each blotter event to the view model its card binds. It tests the item against the event
 * interfaces in order and builds the matching card with the shared context. The context is
 * injected once and handed to every card, so all cards share its navigation, factories and
 * formatting helpers. The first matching case wins, so an item that implements several of these
 * interfaces gets the card of the earliest one. Anything that matches no case falls to the plain
 * view model.
 */
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.BrokerMessages;
using Common.Domain.Blotter.Events.FxStreetNews;
using Common.Domain.Blotter.Events.Trade;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Blotter.Items.AccountCreated;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Apps.Blotter.Items.CtidLogin;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.Blotter.Items.Unknown;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>Makes the card of an event: the view model its kind of card binds.</summary>
    public interface IBlotterItemViewModelFactory
    {
        IBlotterItemViewModel Create(IBlotterItem item);
    }

    [Export(typeof(IBlotterItemViewModelFactory))]
    public sealed class BlotterItemViewModelFactory : IBlotterItemViewModelFactory
    {
        /// <summary>
        /// Shared by every card this factory makes.
        /// </summary>
        private readonly BlotterItemContext _context;

        public BlotterItemViewModelFactory(BlotterItemContext context)
        {
            _context = context;
        }

        /// <summary>An event of no known kind keeps the plain view model.</summary>
        public IBlotterItemViewModel Create(IBlotterItem item)
        {
            var c = _context;
            // Pattern cases are tested top to bottom, and the first match returns.
            switch (item)
            {
                case IMarketOrderFilledBlotterItem i: return new MarketOrderFilledItemViewModel(i, c);
                case IPendingOrderFilledBlotterItem i: return new PendingOrderFilledItemViewModel(i, c);
                case IOrderRejectedBlotterItem i: return new OrderRejectedItemViewModel(i, c);
                case IPositionModifiedBlotterItem i: return new PositionModifiedItemViewModel(i, c);
                case IPositionClosedBlotterItem i: return new PositionClosedItemViewModel(i, c);
                case IDepositBlotterItem i: return new DepositItemViewModel(i, c);
                // Withdrawals reuse the deposit card, which accepts both item types.
                case IWithdrawalBlotterItem i: return new DepositItemViewModel(i, c);
                case IAccountCreatedItem i: return new AccountCreatedItemViewModel(i, c);
                case ICtidLoginItem i: return new CtidLoginItemViewModel(i, c);
                case IUnknownBlotterItem i: return new UnknownBlotterItemViewModel(i, c);
                case IEconomicCalendarBlotterItem i: return new EconomicCalendarItemViewModel(i, c);
                case IAutochartistBlotterItem i: return new AutochartistItemViewModel(i, c);
                case ITargetBlotterItem i: return new TargetBlotterItemViewModel(i, c);
                // These broker message cases sit above the general news case, so an item matching
                // both gets the broker card rather than the plain news card.
                case IBrokerMessageCreateNewOrderItem i: return new BrokerNewsCreateOrderItemViewModel(i, c);
                case IBrokerMessageAffectedSymbolNewsItem i: return new BrokerNewsAffectedSymbolsItemViewModel(i, c);
                case IBrokerMessageNewsItem i: return new BrokerNewsItemViewModel(i, c);
                case IBlotterNewsItem i: return new NewsItemViewModel<IBlotterNewsItem>(i, c);
                // Strategy and following events each share one card class and differ only in the
                // fixed English title passed here.
                case ICopyStrategyCreatedBlotterItem i: return new CopyStrategyItemViewModel(i, i.EventInfo, "Strategy created", c);
                case ICopyStrategyChangedBlotterItem i: return new CopyStrategyItemViewModel(i, i.EventInfo, "Strategy changed", c);
                case ICopyStrategyStartedBlotterItem i: return new CopyStrategyItemViewModel(i, i.EventInfo, "Strategy started", c);
                case ICopyStrategyStoppedBlotterItem i: return new CopyStrategyItemViewModel(i, i.EventInfo, "Strategy stopped", c);
                case ICopyStrategyRemovedBlotterItem i: return new CopyStrategyItemViewModel(i, i.EventInfo, "Strategy removed", c);
                case ICopyFollowingCreatedBlotterItem i: return new CopyFollowingViewModel(i, i.EventInfo, "Investment created", c);
                case ICopyFollowingStartedBlotterItem i: return new CopyFollowingViewModel(i, i.EventInfo, "Copying started", c);
                case ICopyFollowingStoppedBlotterItem i: return new CopyFollowingViewModel(i, i.EventInfo, "Copying stopped", c);
                case ICopyFollowingStrategyProviderResumedBlotterItem i: return new CopyFollowingViewModel(i, i.EventInfo, "Strategy resumed", c);
                case ICopyFollowingStrategyProviderStoppedBlotterItem i: return new CopyFollowingViewModel(i, i.EventInfo, "Strategy stopped", c);
                case ICopyFollowingStrategyProviderRemovedBlotterItem i: return new CopyFollowingViewModel(i, i.EventInfo, "Strategy removed", c);
                case ICopyPaidCommissionsBlotterItem i: return new CopyPaidCommissionsBlotterItemViewModel(i, c);
                case ICopyReceivedCommissionsBlotterItem i: return new CopyReceivedCommissionsBlotterItemViewModel(i, c);
                case ICopyFollowerCreatedCopyingBlotterItem i:
                    // Created and started events pass the investment amount as the sum the event
                    // moved, with the event's own currency and digits.
                    return new CopyFollowerItemViewModel(i, "New investor", i.TraderAccount, i.FollowerEnvironmentType, i.FollowerNickname, i.TotalLiveInvestedFunds,
                        i.InvestmentAmount, i.InvestmentCurrency, i.DepositCurrencyDigits, i.AllTimeTwroiRate, i.Rois, i.StrategyProviderId, c);
                case ICopyFollowerStartedCopyingBlotterItem i:
                    return new CopyFollowerItemViewModel(i, "Investor started copying", i.TraderAccount, i.FollowerEnvironmentType, i.FollowerNickname,
                        i.TotalLiveInvestedFunds, i.InvestmentAmount, i.InvestmentCurrency, i.DepositCurrencyDigits, i.AllTimeTwroiRate, i.Rois, i.StrategyProviderId, c);
                case ICopyFollowerStoppedCopyingBlotterItem i:
                    // A stop passes a null amount, so the card shows no moved sum. Currency and
                    // digits come from the trader account; when that account is null, the currency
                    // is null and the digits default to 2.
                    return new CopyFollowerItemViewModel(i, "Investor stopped copying", i.TraderAccount, i.FollowerEnvironmentType, i.FollowerNickname,
                        i.TotalLiveInvestedFunds, null, i.TraderAccount?.DepositCurrency, i.TraderAccount?.DepositCurrencyDigits ?? 2, i.AllTimeTwroiRate, i.Rois,
                        i.StrategyProviderId, c);
                case ICopyFollowerAddedFundsBlotterItem i:
                    // Passes the added amount as the moved sum.
                    return new CopyFollowerItemViewModel(i, "Investor added funds", i.TraderAccount, i.FollowerEnvironmentType, i.FollowerNickname,
                        i.TotalLiveInvestedFunds, i.AdditionalInvestedAmount, i.InvestmentCurrency, i.DepositCurrencyDigits, i.AllTimeTwroiRate, i.Rois, i.StrategyProviderId, c);
                case ICopyFollowerWithdrewFundsBlotterItem i:
                    // Passes the withdrawn amount as the moved sum.
                    return new CopyFollowerItemViewModel(i, "Investor withdrew funds", i.TraderAccount, i.FollowerEnvironmentType, i.FollowerNickname,
                        i.TotalLiveInvestedFunds, i.WithdrawnAmount, i.InvestmentCurrency, i.DepositCurrencyDigits, i.AllTimeTwroiRate, i.Rois, i.StrategyProviderId, c);
                // The fallback is built from the item alone, without the shared context.
                default: return new BlotterItemViewModel(item);
            }
        }
    }
}
