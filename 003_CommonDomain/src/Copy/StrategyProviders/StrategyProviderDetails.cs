/*
 * Immutable snapshot of a strategy provider's account, fee, investment and ROI data. The
 * constructor copies each argument into a get-only property. The one exception is jmVisibility,
 * which is exposed as ShowOpenPositions. ProviderAllTimeTwroi is the only derived value, and it is
 * computed from PeriodTwroi on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Copy.StrategyProviders
{
    public class StrategyProviderDetails : IStrategyProviderDetails
	{
		public StrategyProviderDetails(
			decimal balance,
			decimal commissionRate,
			string depositCurrency,
			int depositCurrencyDigits,
			string description,
			decimal leverage,
			bool isLive,
			bool liveOnly,
			long traderLogin,
			string plantId,
			string environment,
			decimal managementFeePercent,
			decimal? minInvestment,
			decimal? minInvestmentInUsd,
			decimal mirroringFundsInUsd,
			decimal performanceFeePercent,
			DateTime traderRegistrationUtcTime,
			DateTime creationUtcTime,
			IReadOnlyList<PeriodTWRoi> periodTwroi,
			string userNickname,
			PlantStatus plantStatus,
			PrivacySettings privacySettings,
			JMVisibility jmVisibility
		)
		{
			Balance = balance;
			CommissionRate = commissionRate;
			DepositCurrency = depositCurrency;
			DepositCurrencyDigits = depositCurrencyDigits;
			Description = description;
			Leverage = leverage;
			IsLive = isLive;
			LiveOnly = liveOnly;
			TraderLogin = traderLogin;
			PlantId = plantId;
			Environment = environment;
			ManagementFeePercent = managementFeePercent;
			MinInvestment = minInvestment;
			MinInvestmentInUsd = minInvestmentInUsd;
			MirroringFundsInUsd = mirroringFundsInUsd;
			PerformanceFeePercent = performanceFeePercent;
			TraderRegistrationUtcTime = traderRegistrationUtcTime;
			CreationUtcTime = creationUtcTime;
			PeriodTwroi = periodTwroi;
			UserNickname = userNickname;
			PlantStatus = plantStatus;
			PrivacySettings = privacySettings;
			// The jmVisibility argument is stored here; no property carries its own name.
			ShowOpenPositions = jmVisibility;
		}

		public JMVisibility ShowOpenPositions { get; }

		public bool LiveOnly { get; }

		public decimal Balance { get; }

		public decimal CommissionRate { get; }

		public string DepositCurrency { get; }

		public int DepositCurrencyDigits { get; }

		public string Description { get; }

		public decimal Leverage { get; }

		public bool IsLive { get; }

		public long TraderLogin { get; }

		public string PlantId { get; }

		public string Environment { get; }

		public decimal ManagementFeePercent { get; }

		public decimal? MinInvestment { get; }

		public decimal? MinInvestmentInUsd { get; }

		public decimal MirroringFundsInUsd { get; }

		public decimal PerformanceFeePercent { get; }

		public DateTime TraderRegistrationUtcTime { get; }

		public DateTime CreationUtcTime { get; }

		public decimal ProviderAllTimeTwroi
		{
			get
			{
				// SingleOrDefault returns the entry whose period is All. It throws
				// InvalidOperationException if the list holds two All entries, and
				// ArgumentNullException if PeriodTwroi is null.
				var provideFromAllTime =
				PeriodTwroi.SingleOrDefault(periodRoi => periodRoi.TimeFrameRoi == StrategyRoiPeriod.All);
				// A missing All entry gives zero rather than null. For example, the list [Month
				// 3.5, All 12.1] yields 12.1, while [Month 3.5] yields 0.
				return provideFromAllTime?.Roi ?? decimal.Zero;
			}
		}

		public IReadOnlyList<PeriodTWRoi> PeriodTwroi { get; }

		public string UserNickname { get; }

		public PlantStatus PlantStatus { get; }

		public PrivacySettings PrivacySettings { get; }
    }
}
