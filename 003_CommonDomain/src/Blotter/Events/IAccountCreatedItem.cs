/*
 * Blotter item for a new trading account: login, live flag, deposit currency, leverage and account
 * type.
 */
using Common.Domain.Account;

namespace Common.Domain.Blotter.Events
{
	public interface IAccountCreatedItem : IBlotterItem
	{
		long TraderLogin { get; }

		bool Live { get; }

		string DepositCurrency { get; }

		decimal Leverage { get; }

		AccountType TraderAccountType { get; }
	}
}
