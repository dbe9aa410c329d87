/*
 * Records commissions paid from a follower's copy sub account as one read-only blotter entry of
 * the fixed CopyPaidCommissions type. The constructor stores the amount, transaction reference,
 * balance, currency, provider identity, the two fee figures, the follower id and the sub account.
 * Nothing here relates the fee figures to the paid amount; each value is kept exactly as passed.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public class CopyPaidCommissionsBlotterItem : BlotterItemBase, ICopyPaidCommissionsBlotterItem
    {
        /// <summary>
        /// The amount parameter is named receivedAmount but is read back through PaidAmount.
        /// </summary>
        public CopyPaidCommissionsBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, decimal receivedAmount, string transactionId,
                                              decimal currentBalance, string currency, string strategyProviderName, long strategyProviderId, decimal managementFee, decimal performanceFee,
                                              long followerId, ICIdTraderAccount subAccountTraderAccount)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyPaidCommissions, utcItemTime, analyticItemType)
        {
            PaidAmount = receivedAmount;
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            PerformanceFee = performanceFee;
            FollowerId = followerId;
            ManagementFee = managementFee;
            // The single transactionId string is exposed as TransactionIds; it is stored unsplit
            // and unparsed.
            TransactionIds = transactionId;
            CurrentBalance = currentBalance;
            Currency = currency;
            // The subAccountTraderAccount argument is exposed as SubTraderAccount.
            SubTraderAccount = subAccountTraderAccount;
        }

        public decimal PaidAmount { get; }
        public string TransactionIds { get; }
        public string StrategyProviderName { get; }
        public long StrategyProviderId { get; }
        public decimal CurrentBalance { get; }
        public string Currency { get; }
        public decimal ManagementFee { get; }
        public decimal PerformanceFee { get; }
        public long FollowerId { get; }
        public ICIdTraderAccount SubTraderAccount { get; }
    }
}
