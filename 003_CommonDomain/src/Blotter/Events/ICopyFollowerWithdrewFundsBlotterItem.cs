/*
 * Follower withdrawal item that mirrors the added-funds item, with WithdrawnAmount in place of the
 * added amount; every other member matches.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowerWithdrewFundsBlotterItem : IBlotterItem
	{
		ICIdTraderAccount TraderAccount { get; }

		string StrategyProviderName { get; }

		IReadOnlyList<Roi> Rois { get; }

		string FollowerNickname { get; }

		decimal WithdrawnAmount { get; }

		decimal TotalLiveInvestedFunds { get; }

		long StrategyProviderId { get; }

		decimal AllTimeTwroiRate { get; }

		string InvestmentCurrency { get; }

		int DepositCurrencyDigits { get; }

		EnvironmentType FollowerEnvironmentType { get; }
	}
}
