/*
 * Read-only view of one trading account linked to a cId. It holds the account's identity and
 * broker, its money settings such as balance, deposit currency and leverage, its status and access
 * flags, and its group and sharing details.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Equality;

namespace Common.Domain.CId.Account
{
	/// <summary>
	/// A trading account linked to the user's CId; <see cref="INotifyUpdated.Updated"/> tells of a
	/// change of its balance or settings.
	/// </summary>
	public interface ICIdTraderAccount : INotifyUpdated
	{
		long CtidTraderAccountId { get; }
		long TraderLogin { get; }
		string AccountName { get; }
		string PlantId { get; }
		string Environment { get; }
		bool IsLimitedRisk { get; }
		bool IsHidden { get; }
		/// <summary>
		/// Nullable, so an unknown balance can be told apart from a zero one.
		/// </summary>
		decimal? Balance { get; }
		bool IsOnline { get; }
		string BrokerName { get; }
		string BrokerTitle { get; }
		string DepositCurrency { get; }
		int DepositCurrencyDigits { get; }
		int Leverage { get; }
		bool IsLive { get; }
		DateTime TraderRegistrationTimestamp { get; }
		AccountType AccountType { get; }
		AccountStatus AccountStatus { get; }
		AccountAccessRights AccountAccessRights { get; }
		bool IsSwapFree { get; }
		long? ParentAccountId { get; }
		long? TraderId { get; }
		bool IsGroupEnabled { get; }
		bool IsFollowingEnabledInGroup { get; }
		bool IsFakeSpreadBetting { get; }
		string SharedWith { get; }
		bool TemporaryUnavailable { get; }
	}
}
