using System;
using Common.Domain.Account;

namespace Common.Domain.Blotter.Events
{
	/// <summary>
	/// A trading account newly linked to the user: its login, live or demo, deposit currency, leverage (1:Leverage) and type.
	/// </summary>
	public class AccountCreatedItem : BlotterItemBase, IAccountCreatedItem
	{
		public AccountCreatedItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, long traderLogin, bool live, string depositCurrency,
			decimal leverage, AccountType traderAccountType) : base(dynamicAndNotUniqueId, BlotterItemType.AccountCreated, utcItemTime, analyticItemType)
		{
			TraderLogin = traderLogin;
			Live = live;
			DepositCurrency = depositCurrency;
			Leverage = leverage;
			TraderAccountType = traderAccountType;
		}

		public long TraderLogin { get; }

		public bool Live { get; }

		public string DepositCurrency { get; }

		public decimal Leverage { get; }

		public AccountType TraderAccountType { get; }
	}
}
