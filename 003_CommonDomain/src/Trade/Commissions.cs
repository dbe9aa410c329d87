/*
 * Holds the three commission parts of a trade and sums them into a total. Only BrokerCommission
 * can be changed after construction, so a caller can clone a set with the copy constructor and
 * then adjust just the broker part.
 */
namespace Common.Domain.Trade
{
    public class Commissions 
    {
        public Commissions(decimal brokerCommission, decimal partnerCommission, decimal copyTradingCommission, bool? isCopyTradingCommissionInner)
        {
            BrokerCommission = brokerCommission;
            PartnerCommission = partnerCommission;
            CopyTradingCommission = copyTradingCommission;
            IsCopyTradingCommissionInner = isCopyTradingCommissionInner;
        }

        /// <summary>
        /// Copies every value from the given instance, which must not be null.
        /// </summary>
        public Commissions(Commissions commissions)
            : this(commissions.BrokerCommission, commissions.PartnerCommission, commissions.CopyTradingCommission, commissions.IsCopyTradingCommissionInner)
        {
        }

        public decimal BrokerCommission { get; set; }

        public decimal PartnerCommission { get; }

        public decimal CopyTradingCommission { get; }

        public bool? IsCopyTradingCommissionInner { get; }

        /// <summary>
        /// Recomputed on each read, so a later change to BrokerCommission shows up here; e.g. 1.5 +
        /// 0.5 + 2 gives 4.
        /// </summary>
        public decimal TotalCommission => BrokerCommission + PartnerCommission + CopyTradingCommission;
    }
}
