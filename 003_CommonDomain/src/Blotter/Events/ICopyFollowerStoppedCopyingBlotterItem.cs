/*
 * Follower stopped-copying item. It drops the currency, digits and amount fields that the other
 * follower items carry, and keeps account, strategy, returns, nickname, live total and
 * environment.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowerStoppedCopyingBlotterItem : IBlotterItem
	{
		ICIdTraderAccount TraderAccount { get; }

		string StrategyProviderName { get; }

		IReadOnlyList<Roi> Rois { get; }

		string FollowerNickname { get; }

		decimal TotalLiveInvestedFunds { get; }

		long StrategyProviderId { get; }

		decimal AllTimeTwroiRate { get; }

		EnvironmentType FollowerEnvironmentType { get; }
	}
}
