/*
 * A trader introduced by a partner, with login, id, creation and nullable last-login dates, and a
 * balance in the deposit currency. It also holds contact details, monthly volumes in USD, a rank
 * id and a partner bonus. Rebate is the only value with a mutator, UpdateRebate, and RebateUpdated
 * is its notification.
 */
using System;

namespace Common.Domain.Partner
{
    public interface IIntroducedTrader
    {
        int Login { get; }

        long Id { get; }

        DateTime CreationDateTime { get; }

        DateTime? LastLoginDateTime { get; }

        decimal Balance { get; }

        string DepositCurrency { get; }

        int Rebate { get; }

        bool IsPartner { get; }

        string Name { get; }

        string Email { get; }

        string Phone { get; }

        decimal MonthlyVolumeInUsd { get; }

        decimal GroupMonthlyVolumeInUsd { get; }

        int RankId { get; }
        
        decimal PartnerBonus { get; }

        event Action RebateUpdated;

        void UpdateRebate(int newRebate);
    }
}
