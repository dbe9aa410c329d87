/*
 * Records commissions received by a strategy provider as one read-only blotter entry of the fixed
 * CopyReceivedCommissions type. Compared with CopyPaidCommissionsBlotterItem, it has no follower
 * id and adds a volume fee. It also exposes the amount as ReceivedAmount and the reference as
 * TransactionId. All values are stored unchanged, with no arithmetic between the fees and the
 * received amount.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public class CopyReceivedCommissionsBlotterItem : BlotterItemBase, ICopyReceivedCommissionsBlotterItem
    {
        /// <summary>
        /// The three fee decimals come in the order managementFee, performanceFee, volumeFee; they
        /// share a type, so a misordered call still compiles.
        /// </summary>
        public CopyReceivedCommissionsBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, decimal receivedAmount, string transactionId,
                                                  decimal currentBalance, string currency, string strategyProviderName, long strategyProviderId, decimal managementFee, decimal performanceFee,
                                                  decimal volumeFee, ICIdTraderAccount subTraderAccount) 
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyReceivedCommissions, utcItemTime, analyticItemType)
        {
            ReceivedAmount = receivedAmount;
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            PerformanceFee = performanceFee;
            ManagementFee = managementFee;
            TransactionId = transactionId;
            CurrentBalance = currentBalance;
            Currency = currency;
            SubTraderAccount = subTraderAccount;
            VolumeFee = volumeFee;
        }

        public decimal ReceivedAmount { get; }
        /// <summary>
        /// The transaction reference is a string here, while DepositBlotterItem and
        /// WithdrawalBlotterItem use a long.
        /// </summary>
        public string TransactionId { get; }
        public string StrategyProviderName { get; }
        public long StrategyProviderId { get; }
        public decimal CurrentBalance { get; }
        public string Currency { get; }
        public decimal ManagementFee { get; }
        public decimal PerformanceFee { get; }
        public decimal VolumeFee { get; }
        public ICIdTraderAccount SubTraderAccount { get; }
    }
}
