/*
 * Gives a partner's full set of ranks, their current rank and this month's volume in USD.
 */
using System.Collections.Generic;

namespace Common.Domain.Partner
{
    public interface IPartner
    {
        IEnumerable<ITraderRank> AllRanks { get; }

        ITraderRank CurrentRank { get; }

        decimal CurrentMonthVolumeInUsd { get; }
    }
}
