/*
 * Holds a read-only record of a follower creating a copy investment, for display as one blotter
 * entry. The constructor hands the id, UTC time and analytic type string to BlotterItemBase with
 * the fixed CopyFollowerCreatedCopying item type. It then stores the ROI list, all-time rate,
 * amounts, currency and digit count, provider identity, follower environment and trader account in
 * get-only properties. Nothing is computed, converted or checked, so each property reads back
 * exactly what the caller passed, nulls included.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerCreatedCopyingBlotterItem : BlotterItemBase, ICopyFollowerCreatedCopyingBlotterItem
    {
        /// <summary>
        /// The item type is not an argument, because this class is what selects
        /// CopyFollowerCreatedCopying; a different event kind needs a different class.
        /// </summary>
        public CopyFollowerCreatedCopyingBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate, string investmentCurrency, int depositCurrencyDigits, string strategyProviderName, string investorNickname,
            decimal investmentAmount, decimal totalLiveInvestedFunds, long strategyProviderId, EnvironmentType followerEnvironmentType, ICIdTraderAccount traderAccount) :
            base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerCreatedCopying, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            // The value arrives as investorNickname and is read back as FollowerNickname, so look
            // for both names when you trace it.
            FollowerNickname = investorNickname;
            InvestmentAmount = investmentAmount;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderAccount = traderAccount;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public int DepositCurrencyDigits { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestmentCurrency { get; }
        public string FollowerNickname { get; }
        public decimal InvestmentAmount { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
