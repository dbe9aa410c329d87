/*
 * Records a follower stopping copying a strategy as one read-only blotter entry of the fixed
 * CopyFollowerStoppedCopying type. Unlike the created, started and withdrawal items, it takes no
 * investment currency, digit count or transaction amount. Its only money figure is
 * TotalLiveInvestedFunds, and the constructor stores every argument unchanged after the base call.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerStoppedCopyingBlotterItem : BlotterItemBase, ICopyFollowerStoppedCopyingBlotterItem
    {
        /// <summary>
        /// Consumers that format amounts with DepositCurrencyDigits on the other follower items
        /// cannot read that value from this class.
        /// </summary>
        public CopyFollowerStoppedCopyingBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate, string strategyProviderName, string investorNickname,
            decimal totalLiveInvestedFunds, long strategyProviderId, EnvironmentType followerEnvironmentType, ICIdTraderAccount traderAccount) :
            base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerStoppedCopying, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            StrategyProviderName = strategyProviderName;
            // investorNickname is exposed as FollowerNickname.
            FollowerNickname = investorNickname;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderAccount = traderAccount;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string FollowerNickname { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
