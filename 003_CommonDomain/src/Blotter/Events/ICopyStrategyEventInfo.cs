/*
 * Shared payload of the strategy blotter items: returns, provider name and id, deposit currency
 * and account. Minimum investment, its USD equivalent and each fee are nullable, so a strategy may
 * omit any of them.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyStrategyEventInfo
	{
		IReadOnlyList<Roi> Rois { get; }

		decimal AllTimeTwroiRate { get; }

		string StrategyProviderName { get; }

		long StrategyProviderId { get; }

		string DepositCurrency { get; }

		decimal? MinInvestment { get; }

		decimal? MinInvestmentInUsd { get; }

		decimal? ManagementFeeInPercent { get; }

		decimal? PerformanceFeeInPercent { get; }

		decimal? VolumeFee { get; }

		ICIdTraderAccount CIdTraderAccount { get; }
	}
}
