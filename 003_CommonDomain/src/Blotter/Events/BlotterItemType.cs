/*
 * Kinds of blotter item. Unknown is first, so a default or unset value reads as Unknown, the kind
 * that IUnknownBlotterItem serves.
 */
namespace Common.Domain.Blotter.Events
{
	public enum BlotterItemType
	{
		Unknown,

		CtidLogin,

		EconomicCalendar,

		Target,

		Autochartist,

		MarketOrderFilled,

		Deposit,

		PendingOrderFilled,

		OrderRejected,

		AccountCreated,

		Withdrawal,

		CopyStrategyProviderCreated,

		CopyStrategyProviderChanged,

		CopyStrategyProviderStopped,

		CopyStrategyProviderStarted,

		CopyStrategyProviderRemoved,

		CopyReceivedCommissions,

		CopyPaidCommissions,

		CopyFollowerCreatedCopying,

		CopyFollowerStartedCopying,

		CopyFollowerStoppedCopying,

		CopyFollowerAddedFunds,

		CopyFollowerWithdrewFunds,

		/// <summary>
		/// News comes in financial and crypto variants, each with and without an image, as separate
		/// members.
		/// </summary>
		FinancialNewsWithImage,

		FinancialNews,

		CryptoNewsWithImage,

		CryptoNews,

		CopyFollowingStrategyProviderResumed,

		CopyFollowingStrategyProviderStopped,

		CopyFollowingStrategyProviderRemoved,

		CopyFollowingStarted,

		CopyFollowingStopped,

		CopyFollowingCreated,

		PositionModified,

		PositionClosed,

		/// <summary>
		/// Broker messages have three actions, each with and without an image, which gives six
		/// members.
		/// </summary>
		BrokerMessageNews,

		BrokerMessageNewsWithImage,

		BrokerMessageOpenAffectedSymbols,

		BrokerMessageOpenAffectedSymbolsWithImage,

		BrokerMessageCreateNewOrder,

		BrokerMessageCreateNewOrderWithImage
	}
}
