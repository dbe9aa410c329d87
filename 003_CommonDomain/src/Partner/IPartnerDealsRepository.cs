/*
 * A range repository of partner deals, requested for a window between two times.
 */
using System;

namespace Common.Domain.Partner
{
    public interface IPartnerDealsRepository : ICustomRangeRepository<PartnerDeal>
    {
        void RequestItems(DateTime fromTime, DateTime toTime);
    }
}
