/*
 * Carries the strategy-side details shared by the CopyStrategy blotter items: the ROI list, the
 * all-time rate and the deposit currency. It also holds the provider name and id, the minimum
 * investment in the deposit currency and in USD, the fee settings and the trader account. The
 * class is sealed and each property is get-only, so a built instance never changes.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public sealed class CopyStrategyEventInfo : ICopyStrategyEventInfo
    {
        /// <summary>
        /// The nullable decimals are stored as given, so a fee or minimum that was not supplied
        /// stays null and readers must check HasValue before use.
        /// </summary>
        public CopyStrategyEventInfo(IReadOnlyList<Roi> rois, decimal allTimeTwroiRate, string depositCurrency, string strategyProviderName, long strategyProviderId,
            decimal? minInvestment, decimal? minInvestmentInUsd, decimal? managementFeeInPercent, decimal? performanceFeeInPercent, decimal? volumeFeeInUsd, ICIdTraderAccount traderAccount)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            DepositCurrency = depositCurrency;
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            MinInvestment = minInvestment;
            MinInvestmentInUsd = minInvestmentInUsd;
            ManagementFeeInPercent = managementFeeInPercent;
            PerformanceFeeInPercent = performanceFeeInPercent;
            // volumeFeeInUsd is exposed as VolumeFee, without the unit in the name.
            VolumeFee = volumeFeeInUsd;
            // The traderAccount argument is read back as CIdTraderAccount.
            CIdTraderAccount = traderAccount;
        }

        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string DepositCurrency { get; }
        public string StrategyProviderName { get; }
        public long StrategyProviderId { get; }
        public decimal? MinInvestment { get; }
        public decimal? MinInvestmentInUsd { get; }
        public decimal? ManagementFeeInPercent { get; }
        public decimal? PerformanceFeeInPercent { get; }
        public decimal? VolumeFee { get; }
        public ICIdTraderAccount CIdTraderAccount { get; }
    }
}
