/*
 * Deposit to a trader account: transaction id, amount, note and balance. It has the same shape as
 * the withdrawal item.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
	public interface IDepositBlotterItem : IBlotterItem
	{
		ICIdTraderAccount TraderAccount { get; }

		long TransactionId { get; }

		decimal Amount { get; }

		string Note { get; }

		decimal Balance { get; }
	}
}
