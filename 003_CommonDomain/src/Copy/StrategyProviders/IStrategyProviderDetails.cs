/*
 * Read-only profile and money figures of a strategy provider: balance, fees, leverage, deposit
 * currency and digits, trader and plant identity, UTC times, the all-time value and the per-period
 * PeriodTWRoi list, open-position visibility and privacy.
 */
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.Roi;
using System;
using System.Collections.Generic;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderDetails
	{
		JMVisibility ShowOpenPositions { get; }
		decimal Balance { get; }
		decimal CommissionRate { get; }
		string DepositCurrency { get; }
		int DepositCurrencyDigits { get; }
		string Description { get; }
		decimal Leverage { get; }
		bool IsLive { get; }
		bool LiveOnly { get; }
		long TraderLogin { get; }
		string PlantId { get; }
		string Environment { get; }
		decimal ManagementFeePercent { get; }
		/// <summary>
		/// Both minimum investment values are nullable, so either may be absent and callers must
		/// handle null.
		/// </summary>
		decimal? MinInvestment { get; }
		decimal? MinInvestmentInUsd { get; }
		decimal MirroringFundsInUsd { get; }
		decimal PerformanceFeePercent { get; }
		DateTime TraderRegistrationUtcTime { get; }
		DateTime CreationUtcTime { get; }
		decimal ProviderAllTimeTwroi { get; }
		IReadOnlyList<PeriodTWRoi> PeriodTwroi { get; }
		string UserNickname { get; }
		PlantStatus PlantStatus { get; }
		PrivacySettings PrivacySettings { get; }
	}
}
