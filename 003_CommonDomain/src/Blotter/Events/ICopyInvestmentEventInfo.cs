/*
 * Shared payload of the following blotter items: sub-account, strategy name, returns, deposit
 * currency, amount and follower id. DepositCurrencyDigits is nullable here, unlike the int fields
 * on the follower items.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyInvestmentEventInfo
	{
		ICIdTraderAccount SubTraderAccount { get; }

		string StrategyProviderName { get; }

		IReadOnlyList<Roi> Rois { get; }

		string DepositCurrency { get; }

		int? DepositCurrencyDigits { get; }

		decimal AllTimeTwroiRate { get; }

		decimal Amount { get; }

		long FollowerId { get; }
	}
}
