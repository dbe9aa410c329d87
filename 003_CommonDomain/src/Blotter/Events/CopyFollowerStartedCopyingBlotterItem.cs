/*
 * Holds a read-only record of a follower starting to copy a strategy, for display as one blotter
 * entry. The constructor has the same shape as CopyFollowerCreatedCopyingBlotterItem's but passes
 * the fixed CopyFollowerStartedCopying item type to BlotterItemBase. The ROI list, all-time rate,
 * invested amounts, currency and its digit count, provider identity, follower environment and
 * trader account are then stored unchanged. The properties are get-only and the constructor does
 * no validation, so null or empty inputs are kept as given.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerStartedCopyingBlotterItem : BlotterItemBase, ICopyFollowerStartedCopyingBlotterItem
    {
        /// <summary>
        /// The event kind is fixed by the class, not passed in: building this type is what gives
        /// the item CopyFollowerStartedCopying.
        /// </summary>
        public CopyFollowerStartedCopyingBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate, string investmentCurrency, int depositCurrencyDigits, string strategyProviderName, string investorNickname,
            decimal investmentAmount, decimal totalLiveInvestedFunds, long strategyProviderId, EnvironmentType followerEnvironmentType, ICIdTraderAccount traderAccount) :
            base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerStartedCopying, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            // The investorNickname parameter feeds FollowerNickname; the two names refer to the
            // same value.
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
