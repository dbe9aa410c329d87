/*
 * Describes one balance transaction: its time, change and transaction types, amount, note, balance
 * and optional equity figures.
 */
using System;
using Common.Domain.Instrumentation;

namespace Common.Domain.Trade
{
	public interface ITransaction : IDomainObjectWithId
	{
		DateTime TransactionTime { get; }

		ChangeBalanceType ChangeBalanceType { get; }

		TransactionType TransactionType { get; }

		decimal Amount { get; }

		string ExternalNote { get; }

		decimal Balance { get; }

		decimal? Equity { get; }

		decimal? MinEquity { get; }

		decimal? MaxEquity { get; }
	}
}
