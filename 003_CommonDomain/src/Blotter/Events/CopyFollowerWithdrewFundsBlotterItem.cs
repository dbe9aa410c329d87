/*
 * Records a follower withdrawing funds from a copy investment as one read-only blotter entry of
 * the fixed CopyFollowerWithdrewFunds type. Its constructor matches the created and started
 * follower items except that the amount argument is the withdrawal rather than an investment. The
 * id, UTC time and analytic type string go to BlotterItemBase. The remaining values, from the ROI
 * list to the trader account, are stored unchanged in get-only properties with no checks.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerWithdrewFundsBlotterItem : BlotterItemBase, ICopyFollowerWithdrewFundsBlotterItem
    {
        /// <summary>
        /// Argument order matters because several parameters share a type: withdrawalAmount sits
        /// before totalLiveInvestedFunds, and both are decimals, so swapping them compiles
        /// silently.
        /// </summary>
        public CopyFollowerWithdrewFundsBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate, string investmentCurrency, int depositCurrencyDigits, string strategyProviderName, string investorNickname,
            decimal withdrawalAmount, decimal totalLiveInvestedFunds, long strategyProviderId, EnvironmentType followerEnvironmentType, ICIdTraderAccount traderAccount) :
            base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerWithdrewFunds, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            FollowerNickname = investorNickname;
            // The withdrawalAmount argument is exposed as WithdrawnAmount.
            WithdrawnAmount = withdrawalAmount;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderAccount = traderAccount;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestmentCurrency { get; }
        public int DepositCurrencyDigits { get; }
        public string FollowerNickname { get; }
        public decimal WithdrawnAmount { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
