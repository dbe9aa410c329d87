/*
 * Commissions a follower paid: fees, paid amount and balance. TransactionIds is a single string,
 * and the item carries a FollowerId, which the received-commissions item lacks.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyPaidCommissionsBlotterItem : IBlotterItem
	{
		ICIdTraderAccount SubTraderAccount { get; }

		decimal CurrentBalance { get; }

		decimal ManagementFee { get; }

		decimal PerformanceFee { get; }

		decimal PaidAmount { get; }

		string TransactionIds { get; }

		string StrategyProviderName { get; }

		string Currency { get; }

		long StrategyProviderId { get; }

		long FollowerId { get; }
	}
}
