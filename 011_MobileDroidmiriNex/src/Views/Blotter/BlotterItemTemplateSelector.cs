namespace Mobile.Droid.miriNex.Views.Blotter
{
    using System.Collections.Generic;

    using Android.Views;

    using Common.Domain.Blotter.Events;
    using Mobile.Droid.miriNex.Views.Blotter.BrokerMessages;
    using Mobile.Droid.miriNex.Views.Blotter.Copy;
    using Mobile.Droid.miriNex.Views.Blotter.FxStreetNews;
    using Mobile.Droid.miriNex.Views.Blotter.Trade;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.ViewModels.Apps.Blotter.Items;

    /// <summary>
    /// Maps each BlotterItemType to a row layout and to a factory for the presenter bound to that
    /// layout. The base class does the lookup, so this class only supplies the kind of an item and
    /// the two tables.
    /// </summary>
    public class BlotterItemTemplateSelector : TemplateSelectorBase<BlotterItemType>
    {
        /// <summary>
        /// Returns the kind that selects both the layout and the presenter for an item.
        /// </summary>
        protected override BlotterItemType GetItemKind(object item)
        {
            // The cast assumes every item in the feed implements IBlotterItemViewModel. Any other
            // object throws an InvalidCastException here instead of falling back to a default row.
            // The returned ItemType must also be a key in both tables below. Unknown has its own
            // entries, so it acts as the explicit fallback kind.
            return ((IBlotterItemViewModel)item).ItemType;
        }

        /// <summary>
        /// Several kinds deliberately share one layout. The five CopyTrading kinds use the generic
        /// copy layout, and the six CopyFollowedStrategy kinds use the following-strategy-provider
        /// layout. CopyStartedCopying and CopyCreatedCopying also share one layout. The long-body
        /// FxStreetNews kinds reuse the same layouts as their short counterparts, with and without
        /// image. Where two kinds map to the same layout and the same presenter, their rows look
        /// alike, and any difference has to come from the item's data.
        /// </summary>
        protected override Dictionary<BlotterItemType, int> ViewKindToLayoutIdDictionary { get; } = new()
        {
            [BlotterItemType.Unknown] = Resource.Layout.payload_blotter_item_unknown_layout,
            [BlotterItemType.CtidLogin] = Resource.Layout.payload_blotter_item_ctid_employee_login_layout,
            [BlotterItemType.EconomicCalendarNews] = Resource.Layout.payload_blotter_item_economic_calendar_layout,
            [BlotterItemType.Target] = Resource.Layout.payload_blotter_item_target_layout,
            [BlotterItemType.Autochartist] = Resource.Layout.payload_blotter_item_autochartist_layout,
            [BlotterItemType.MarketOrderFilled] = Resource.Layout.payload_blotter_item_executed_market_layout,
            [BlotterItemType.Deposit] = Resource.Layout.payload_blotter_item_deposit_layout,
            [BlotterItemType.Withdrawal] = Resource.Layout.payload_blotter_item_withdrawal_layout,
            [BlotterItemType.PendingOrderFilled] = Resource.Layout.payload_blotter_item_executed_pending_layout,
            [BlotterItemType.OrderRejected] = Resource.Layout.payload_blotter_item_order_rejected_layout,
            [BlotterItemType.AccountCreated] = Resource.Layout.payload_blotter_item_account_created_layout,
            [BlotterItemType.CopyTradingStarted] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyTradingPaused] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyTradingResumed] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyTradingStopped] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyTradingFailure] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyReceivedCommissions] = Resource.Layout.payload_blotter_item_copy_received_commissions_layout,
            [BlotterItemType.CopyPaidCommissions] = Resource.Layout.payload_blotter_item_copy_paid_commissions_layout,
            [BlotterItemType.CopyFollowedStrategyStarted] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowedStrategyPaused] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowedStrategyResumed] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowedStrategyStopped] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowedStrategyFailure] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowedStrategyUpdated] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyStartedCopying] = Resource.Layout.payload_blotter_item_copy_follower_started_created_copying_layout,
            [BlotterItemType.CopyCreatedCopying] = Resource.Layout.payload_blotter_item_copy_follower_started_created_copying_layout,
            [BlotterItemType.CopyStoppedCopying] = Resource.Layout.payload_blotter_item_copy_follower_stopped_copying_layout,
            [BlotterItemType.CopyAddedFunds] = Resource.Layout.payload_blotter_item_copy_follower_added_funds_layout,
            [BlotterItemType.CopyWithdrewFunds] = Resource.Layout.payload_blotter_item_copy_follower_withdrew_funds_layout,
            [BlotterItemType.FxStreetNewsWithImage] = Resource.Layout.payload_blotter_item_fx_street_news_with_image_layout,
            [BlotterItemType.FxStreetNews] = Resource.Layout.payload_blotter_item_fx_street_news_layout,
            [BlotterItemType.FxStreetNewsWithLongBodyWithImage] = Resource.Layout.payload_blotter_item_fx_street_news_with_image_layout,
            [BlotterItemType.FxStreetNewsWithLongBody] = Resource.Layout.payload_blotter_item_fx_street_news_layout,
            [BlotterItemType.PositionModified] = Resource.Layout.payload_blotter_item_position_modified_layout,
            [BlotterItemType.PositionClosed] = Resource.Layout.payload_blotter_item_position_closed_layout,
            [BlotterItemType.BrokerNewsTypeMessage] = Resource.Layout.fragment_blotter_item_broker_message_news_layout,
            [BlotterItemType.BrokerNewsTypeMessageWithImageAndDescriptionAtTop] = Resource.Layout.fragment_blotter_item_broker_message_news_with_image_layout,
            [BlotterItemType.BrokerOpenAffectedSymbolsTypeMessage] = Resource.Layout.fragment_blotter_item_broker_message_open_affected_symbols_layout,
            [BlotterItemType.BrokerOpenAffectedSymbolsTypeMessageWithImageAndDescriptionAtTop] = Resource.Layout.fragment_blotter_item_broker_message_open_affected_symbols_with_image_layout,
            [BlotterItemType.BrokerCreateOrderTypeMessage] = Resource.Layout.fragment_blotter_item_broker_message_create_order_layout,
            [BlotterItemType.BrokerCreateOrderTypeMessageWithImageAndDescriptionAtTop] = Resource.Layout.fragment_blotter_item_broker_message_create_order_with_image_layout
        };

        /// <summary>
        /// Layout and presenter are looked up by the same kind through two separate tables, so
        /// every kind added to one must be added to the other with a matching pair. A presenter
        /// built for one layout and handed another will look for views that are not there. The
        /// entries are listed in a different order from the layout table, but only the key matters,
        /// not the position.
        /// </summary>
        protected override Dictionary<BlotterItemType, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new()
        {
            [BlotterItemType.Unknown] = (view, context) => new UnknownBlotterItemViewHolder(view, context),
            [BlotterItemType.CtidLogin] = (view, context) => new CtidLoginItemViewHolder(view, context),
            [BlotterItemType.EconomicCalendarNews] = (view, context) => new EconomicCalendarItemViewHolder(view, context),
            [BlotterItemType.Target] = (view, context) => new TargetItemViewHolder(view, context),
            [BlotterItemType.Autochartist] = (view, context) => new AutochartistItemViewHolder(view, context),
            [BlotterItemType.MarketOrderFilled] = (view, context) => new MarketOrderFilledItemViewHolder(view, context),
            [BlotterItemType.Deposit] = (view, context) => new DepositItemViewHolder(view, context),
            [BlotterItemType.Withdrawal] = (view, context) => new WithdrawalItemViewHolder(view, context),
            [BlotterItemType.PendingOrderFilled] = (view, context) => new PendingOrderFilledItemViewHolder(view, context),
            [BlotterItemType.OrderRejected] = (view, context) => new OrderRejectedItemViewHolder(view, context),
            [BlotterItemType.AccountCreated] = (view, context) => new AccountCreatedItemViewHolder(view, context),
            [BlotterItemType.CopyTradingStarted] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyTradingPaused] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyTradingResumed] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyTradingStopped] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyTradingFailure] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyFollowedStrategyStarted] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowedStrategyPaused] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowedStrategyResumed] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowedStrategyStopped] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowedStrategyFailure] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowedStrategyUpdated] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyReceivedCommissions] = (view, context) => new CopyReceivedCommissionsItemViewHolder(view, context),
            [BlotterItemType.CopyPaidCommissions] = (view, context) => new CopyPaidCommissionsItemViewHolder(view, context),
            [BlotterItemType.CopyStartedCopying] = (view, context) => new CopyFollowerStartedCreatedCopyingItemsViewHolder(view, context),
            [BlotterItemType.CopyCreatedCopying] = (view, context) => new CopyFollowerStartedCreatedCopyingItemsViewHolder(view, context),
            [BlotterItemType.CopyStoppedCopying] = (view, context) => new CopyFollowerStoppedCopyingItemViewHolder(view, context),
            [BlotterItemType.CopyAddedFunds] = (view, context) => new CopyFollowerAddedFundsItemViewHolder(view, context),
            [BlotterItemType.CopyWithdrewFunds] = (view, context) => new CopyFollowerWithdrewFundsItemViewHolder(view, context),
            [BlotterItemType.FxStreetNewsWithImage] = (view, context) => new FxStreetNewsItemWithImageViewHolder(view, context),
            [BlotterItemType.FxStreetNews] = (view, context) => new FxStreetNewsItemViewHolder(view, context),
            [BlotterItemType.FxStreetNewsWithLongBodyWithImage] = (view, context) => new FxStreetNewsItemWithImageViewHolder(view, context),
            [BlotterItemType.FxStreetNewsWithLongBody] = (view, context) => new FxStreetNewsItemViewHolder(view, context),
            [BlotterItemType.PositionModified] = (view, context) => new PositionModifiedItemViewHolder(view, context),
            [BlotterItemType.PositionClosed] = (view, context) => new PositionClosedItemViewHolder(view, context),
            [BlotterItemType.BrokerNewsTypeMessage] = (view, context) => new BrokerMessageNewsViewHolder(view, context),
            [BlotterItemType.BrokerNewsTypeMessageWithImageAndDescriptionAtTop] = (view, context) => new BrokerMessageNewsWithImageViewHolder(view, context),
            [BlotterItemType.BrokerOpenAffectedSymbolsTypeMessage] = (view, context) => new BrokerMessageOpenAffectedSymbolsViewHolder(view, context),
            [BlotterItemType.BrokerOpenAffectedSymbolsTypeMessageWithImageAndDescriptionAtTop] = (view, context) => new BrokerMessageOpenAffectedSymbolsWithImageViewHolder(view, context),
            [BlotterItemType.BrokerCreateOrderTypeMessage] = (view, context) => new BrokerMessageCreateOrderViewHolder(view, context),
            [BlotterItemType.BrokerCreateOrderTypeMessageWithImageAndDescriptionAtTop] = (view, context) => new BrokerMessageCreateOrderWithImageViewHolder(view, context)
        };
    }
}
