/*
 * Holds one introduced trader's account and partner figures as read-only values. The rebate is the
 * only value that can change after construction, and only through UpdateRebate.
 */
namespace Common.Domain.Partner
{
    using System;
    using Core.Framework.Extension.Extensions;

    public class IntroducedTrader : IIntroducedTrader
    {
        /// <summary>
        /// Each parameter is assigned to the property of the same name, with no checking or
        /// conversion.
        /// </summary>
        public IntroducedTrader(int login, long id, DateTime creationDateTime, DateTime? lastLoginDateTime, decimal balance, string depositCurrency,
            int rebate, bool isPartner, string name, string email, string phone, decimal monthlyVolumeInUsd, decimal groupMonthlyVolumeInUsd, int rankId, decimal partnerBonus)
        {
            DepositCurrency = depositCurrency;
            Rebate = rebate;
            IsPartner = isPartner;
            Name = name;
            Email = email;
            Phone = phone;
            MonthlyVolumeInUsd = monthlyVolumeInUsd;
            GroupMonthlyVolumeInUsd = groupMonthlyVolumeInUsd;
            RankId = rankId;
            PartnerBonus = partnerBonus;
            Balance = balance;
            LastLoginDateTime = lastLoginDateTime;
            CreationDateTime = creationDateTime;
            Login = login;
            Id = id;
        }

        public event Action RebateUpdated;

        public int Login { get; }
        public long Id { get; }
        public DateTime CreationDateTime { get; }
        public DateTime? LastLoginDateTime { get; }
        public decimal Balance { get; }
        public string DepositCurrency { get; }
        public int Rebate { get; private set; }
        public bool IsPartner { get; }
        public string Name { get; }
        public string Email { get; }
        public string Phone { get; }
        public decimal MonthlyVolumeInUsd { get; }
        public decimal GroupMonthlyVolumeInUsd { get; }
        public int RankId { get; }
        public decimal PartnerBonus { get; }

        /// <summary>
        /// Unlike the TraderRank setters, there is no equality check here, so RebateUpdated is
        /// raised on every call, even when newRebate equals the current rebate. Because Rebate has
        /// a private setter, this method is the only way to change it, which keeps every change
        /// paired with the event.
        /// </summary>
        public void UpdateRebate(int newRebate)
        {
            Rebate = newRebate;
            RebateUpdated.Raise();
        }
    }
}
