/*
 * Blotter item for a follower who started copying, with account, strategy, returns, investment
 * amount and currency, digits, live total and environment type. Its members match the
 * created-copying item one for one.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowerStartedCopyingBlotterItem : IBlotterItem
	{
		ICIdTraderAccount TraderAccount { get; }

		string InvestmentCurrency { get; }

		int DepositCurrencyDigits { get; }

		string StrategyProviderName { get; }

		IReadOnlyList<Roi> Rois { get; }

		string FollowerNickname { get; }

		decimal InvestmentAmount { get; }

		decimal TotalLiveInvestedFunds { get; }

		long StrategyProviderId { get; }

		decimal AllTimeTwroiRate { get; }

		EnvironmentType FollowerEnvironmentType { get; }
	}
}
