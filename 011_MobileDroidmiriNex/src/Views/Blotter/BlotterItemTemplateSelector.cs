/*
 * Chooses how each blotter row is drawn on Android by turning a row's view model into a
 * BlotterItemType, then giving, for that kind, a layout resource id and a factory for the view
 * holder that binds it. GetItemKind reads the kind straight from the item's view model. The two
 * dictionaries then act as parallel lookup tables keyed by that kind. Both tables hold the same 41
 * kinds, so every kind that can be reported has both a layout and a holder. Besides these two
 * tables, which are built once for each selector instance by their property initializers, the
 * class keeps no state.
 */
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
    /// Specializes the generic selector base with BlotterItemType as the kind key, answering three
    /// questions through overrides: what kind an item is, which layout id a kind uses, and which
    /// factory builds that kind's holder. GetItemKind needs no change when a new blotter kind is
    /// added, because the kind comes from the view model. A new kind does need one entry in each
    /// dictionary, and both entries must name the same enum value. The layout and the holder it
    /// points to must also agree on the views they expect.
    /// </summary>
    public class BlotterItemTemplateSelector : TemplateSelectorBase<BlotterItemType>
    {
        /// <summary>
        /// Items arrive typed as object, and the blotter kind is recovered by casting to
        /// IBlotterItemViewModel. The cast is a direct cast, not an as-test. An item that does not
        /// implement the interface throws InvalidCastException. A null item passes the cast but
        /// throws NullReferenceException when ItemType is read. So only non-null blotter view
        /// models may reach this method.
        /// </summary>
        protected override BlotterItemType GetItemKind(object item)
        {
            // The kind returned here must be a key of both dictionaries below. For example, an
            // item reporting CryptoNews resolves to payload_blotter_item_fx_street_news_layout and
            // FxStreetNewsItemViewHolder, the same pair that FinancialNews gets. An item reporting
            // CopyStrategyProviderChanged resolves to the generic copy layout and
            // CopyStrategyItemViewHolder, like the other four CopyStrategyProvider kinds.
            return ((IBlotterItemViewModel)item).ItemType;
        }

        /// <summary>
        /// Several kinds deliberately share one layout. The five CopyStrategyProvider kinds use the
        /// generic copy layout, and the six CopyFollowing kinds use the following-strategy-provider
        /// layout. CopyFollowerStartedCopying and CopyFollowerCreatedCopying also share one layout. The
        /// crypto news kinds reuse the financial news layouts, with and without image. Where two kinds map to the same layout and the same presenter, their rows look
        /// alike, and any difference has to come from the item's data.
        /// </summary>
        protected override Dictionary<BlotterItemType, int> ViewKindToLayoutIdDictionary { get; } = new()
        {
            [BlotterItemType.Unknown] = Resource.Layout.payload_blotter_item_unknown_layout,
            [BlotterItemType.CtidLogin] = Resource.Layout.payload_blotter_item_ctid_employee_login_layout,
            [BlotterItemType.EconomicCalendar] = Resource.Layout.payload_blotter_item_economic_calendar_layout,
            [BlotterItemType.Target] = Resource.Layout.payload_blotter_item_target_layout,
            [BlotterItemType.Autochartist] = Resource.Layout.payload_blotter_item_autochartist_layout,
            [BlotterItemType.MarketOrderFilled] = Resource.Layout.payload_blotter_item_executed_market_layout,
            [BlotterItemType.Deposit] = Resource.Layout.payload_blotter_item_deposit_layout,
            [BlotterItemType.Withdrawal] = Resource.Layout.payload_blotter_item_withdrawal_layout,
            [BlotterItemType.PendingOrderFilled] = Resource.Layout.payload_blotter_item_executed_pending_layout,
            [BlotterItemType.OrderRejected] = Resource.Layout.payload_blotter_item_order_rejected_layout,
            [BlotterItemType.AccountCreated] = Resource.Layout.payload_blotter_item_account_created_layout,
            [BlotterItemType.CopyStrategyProviderStarted] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyStrategyProviderStopped] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyStrategyProviderCreated] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyStrategyProviderRemoved] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyStrategyProviderChanged] = Resource.Layout.payload_blotter_item_copy_generic_layout,
            [BlotterItemType.CopyReceivedCommissions] = Resource.Layout.payload_blotter_item_copy_received_commissions_layout,
            [BlotterItemType.CopyPaidCommissions] = Resource.Layout.payload_blotter_item_copy_paid_commissions_layout,
            [BlotterItemType.CopyFollowingStarted] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowingStrategyProviderStopped] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowingStrategyProviderResumed] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowingStopped] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowingStrategyProviderRemoved] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowingCreated] = Resource.Layout.payload_blotter_item_copy_following_strategy_provider_layout,
            [BlotterItemType.CopyFollowerStartedCopying] = Resource.Layout.payload_blotter_item_copy_follower_started_created_copying_layout,
            [BlotterItemType.CopyFollowerCreatedCopying] = Resource.Layout.payload_blotter_item_copy_follower_started_created_copying_layout,
            [BlotterItemType.CopyFollowerStoppedCopying] = Resource.Layout.payload_blotter_item_copy_follower_stopped_copying_layout,
            [BlotterItemType.CopyFollowerAddedFunds] = Resource.Layout.payload_blotter_item_copy_follower_added_funds_layout,
            [BlotterItemType.CopyFollowerWithdrewFunds] = Resource.Layout.payload_blotter_item_copy_follower_withdrew_funds_layout,
            [BlotterItemType.FinancialNewsWithImage] = Resource.Layout.payload_blotter_item_fx_street_news_with_image_layout,
            [BlotterItemType.FinancialNews] = Resource.Layout.payload_blotter_item_fx_street_news_layout,
            [BlotterItemType.CryptoNewsWithImage] = Resource.Layout.payload_blotter_item_fx_street_news_with_image_layout,
            [BlotterItemType.CryptoNews] = Resource.Layout.payload_blotter_item_fx_street_news_layout,
            [BlotterItemType.PositionModified] = Resource.Layout.payload_blotter_item_position_modified_layout,
            [BlotterItemType.PositionClosed] = Resource.Layout.payload_blotter_item_position_closed_layout,
            [BlotterItemType.BrokerMessageNews] = Resource.Layout.fragment_blotter_item_broker_message_news_layout,
            [BlotterItemType.BrokerMessageNewsWithImage] = Resource.Layout.fragment_blotter_item_broker_message_news_with_image_layout,
            [BlotterItemType.BrokerMessageOpenAffectedSymbols] = Resource.Layout.fragment_blotter_item_broker_message_open_affected_symbols_layout,
            [BlotterItemType.BrokerMessageOpenAffectedSymbolsWithImage] = Resource.Layout.fragment_blotter_item_broker_message_open_affected_symbols_with_image_layout,
            [BlotterItemType.BrokerMessageCreateNewOrder] = Resource.Layout.fragment_blotter_item_broker_message_create_order_layout,
            [BlotterItemType.BrokerMessageCreateNewOrderWithImage] = Resource.Layout.fragment_blotter_item_broker_message_create_order_with_image_layout
        };

        /// <summary>
        /// Maps each kind to a ViewHolderFactory that builds a new holder around the given view and
        /// context on every call, so no holder instance is cached or reused here. The keys match
        /// the layout dictionary one for one, 41 kinds. They are listed in a slightly different
        /// order (the commission kinds come after the CopyFollowing kinds), which does not affect
        /// lookup. Every group of kinds that shares a layout also shares a holder type here; for
        /// example, all six CopyFollowing kinds build CopyFollowingStrategyProviderItemViewHolder.
        /// The entries use indexer initializers, so a repeated key silently replaces the earlier
        /// entry instead of throwing. A kind present in only one of the two tables is not caught
        /// when the tables are built.
        /// </summary>
        protected override Dictionary<BlotterItemType, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new()
        {
            [BlotterItemType.Unknown] = (view, context) => new UnknownBlotterItemViewHolder(view, context),
            [BlotterItemType.CtidLogin] = (view, context) => new CtidLoginItemViewHolder(view, context),
            [BlotterItemType.EconomicCalendar] = (view, context) => new EconomicCalendarItemViewHolder(view, context),
            [BlotterItemType.Target] = (view, context) => new TargetItemViewHolder(view, context),
            [BlotterItemType.Autochartist] = (view, context) => new AutochartistItemViewHolder(view, context),
            [BlotterItemType.MarketOrderFilled] = (view, context) => new MarketOrderFilledItemViewHolder(view, context),
            [BlotterItemType.Deposit] = (view, context) => new DepositItemViewHolder(view, context),
            [BlotterItemType.Withdrawal] = (view, context) => new WithdrawalItemViewHolder(view, context),
            [BlotterItemType.PendingOrderFilled] = (view, context) => new PendingOrderFilledItemViewHolder(view, context),
            [BlotterItemType.OrderRejected] = (view, context) => new OrderRejectedItemViewHolder(view, context),
            [BlotterItemType.AccountCreated] = (view, context) => new AccountCreatedItemViewHolder(view, context),
            [BlotterItemType.CopyStrategyProviderStarted] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyStrategyProviderStopped] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyStrategyProviderCreated] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyStrategyProviderRemoved] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyStrategyProviderChanged] = (view, context) => new CopyStrategyItemViewHolder(view, context),
            [BlotterItemType.CopyFollowingStarted] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowingStrategyProviderStopped] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowingStrategyProviderResumed] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowingStopped] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowingStrategyProviderRemoved] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyFollowingCreated] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
            [BlotterItemType.CopyReceivedCommissions] = (view, context) => new CopyReceivedCommissionsItemViewHolder(view, context),
            [BlotterItemType.CopyPaidCommissions] = (view, context) => new CopyPaidCommissionsItemViewHolder(view, context),
            [BlotterItemType.CopyFollowerStartedCopying] = (view, context) => new CopyFollowerStartedCreatedCopyingItemsViewHolder(view, context),
            [BlotterItemType.CopyFollowerCreatedCopying] = (view, context) => new CopyFollowerStartedCreatedCopyingItemsViewHolder(view, context),
            [BlotterItemType.CopyFollowerStoppedCopying] = (view, context) => new CopyFollowerStoppedCopyingItemViewHolder(view, context),
            [BlotterItemType.CopyFollowerAddedFunds] = (view, context) => new CopyFollowerAddedFundsItemViewHolder(view, context),
            [BlotterItemType.CopyFollowerWithdrewFunds] = (view, context) => new CopyFollowerWithdrewFundsItemViewHolder(view, context),
            [BlotterItemType.FinancialNewsWithImage] = (view, context) => new FxStreetNewsItemWithImageViewHolder(view, context),
            [BlotterItemType.FinancialNews] = (view, context) => new FxStreetNewsItemViewHolder(view, context),
            [BlotterItemType.CryptoNewsWithImage] = (view, context) => new FxStreetNewsItemWithImageViewHolder(view, context),
            [BlotterItemType.CryptoNews] = (view, context) => new FxStreetNewsItemViewHolder(view, context),
            [BlotterItemType.PositionModified] = (view, context) => new PositionModifiedItemViewHolder(view, context),
            [BlotterItemType.PositionClosed] = (view, context) => new PositionClosedItemViewHolder(view, context),
            [BlotterItemType.BrokerMessageNews] = (view, context) => new BrokerMessageNewsViewHolder(view, context),
            [BlotterItemType.BrokerMessageNewsWithImage] = (view, context) => new BrokerMessageNewsWithImageViewHolder(view, context),
            [BlotterItemType.BrokerMessageOpenAffectedSymbols] = (view, context) => new BrokerMessageOpenAffectedSymbolsViewHolder(view, context),
            [BlotterItemType.BrokerMessageOpenAffectedSymbolsWithImage] = (view, context) => new BrokerMessageOpenAffectedSymbolsWithImageViewHolder(view, context),
            [BlotterItemType.BrokerMessageCreateNewOrder] = (view, context) => new BrokerMessageCreateOrderViewHolder(view, context),
            [BlotterItemType.BrokerMessageCreateNewOrderWithImage] = (view, context) => new BrokerMessageCreateOrderWithImageViewHolder(view, context)
        };
    }
}
