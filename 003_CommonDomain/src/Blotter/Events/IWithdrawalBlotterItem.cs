/*
 * Withdrawal counterpart of the deposit item, with the same five members.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
	public interface IWithdrawalBlotterItem : IBlotterItem
	{
		ICIdTraderAccount TraderAccount { get; }

		long TransactionId { get; }

		decimal Amount { get; }

		string Note { get; }

		decimal Balance { get; }
	}
}
