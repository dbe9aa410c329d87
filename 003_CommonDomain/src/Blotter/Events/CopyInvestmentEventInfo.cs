/*
 * Carries the shared details behind the CopyFollowing blotter items: the provider name, the ROI
 * list and all-time rate, the deposit currency and digit count, an amount, the follower id and the
 * sub trader account. Values are stored as given in get-only properties.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyInvestmentEventInfo : ICopyInvestmentEventInfo
    {
        /// <summary>
        /// No argument is checked, so a null ROI list or name stays null for every item that wraps
        /// this info.
        /// </summary>
        public CopyInvestmentEventInfo(string strategyProviderName, IReadOnlyList<Roi> rois, decimal allTimeTwroiRate, string depositCurrency, int? depositCurrencyDigits,
            decimal amount, long followerId, ICIdTraderAccount subTraderAccount)
        {
            SubTraderAccount = subTraderAccount;
            StrategyProviderName = strategyProviderName;
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            DepositCurrency = depositCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            Amount = amount;
            FollowerId = followerId;
        }

        public ICIdTraderAccount SubTraderAccount { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string DepositCurrency { get; }
        /// <summary>
        /// DepositCurrencyDigits is the only nullable value here; readers that format Amount must
        /// handle the case where it has no value.
        /// </summary>
        public int? DepositCurrencyDigits { get; }
        public decimal Amount { get; }
        public long FollowerId { get; }
    }
}
