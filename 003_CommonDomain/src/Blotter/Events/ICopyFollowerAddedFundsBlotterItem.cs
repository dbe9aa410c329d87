/*
 * Follower top-up item: AdditionalInvestedAmount beside TotalLiveInvestedFunds, with strategy
 * details, returns, currency, digits and the follower's environment. Its digits field is a plain
 * int, whereas the shared investment info uses a nullable one.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowerAddedFundsBlotterItem : IBlotterItem
	{
		ICIdTraderAccount TraderAccount { get; }

		string StrategyProviderName { get; }

		int DepositCurrencyDigits { get; }

		IReadOnlyList<Roi> Rois { get; }

		string FollowerNickname { get; }

		decimal AdditionalInvestedAmount { get; }

		decimal TotalLiveInvestedFunds { get; }

		long StrategyProviderId { get; }

		decimal AllTimeTwroiRate { get; }

		string InvestmentCurrency { get; }

		EnvironmentType FollowerEnvironmentType { get; }
	}
}
