/*
 * A trader rank with a settable name, percentages and volume. IBPercentage is read-only, and
 * Updated is raised for subscribers.
 */
using System;

namespace Common.Domain.Partner
{
    public interface ITraderRank
    {
        int Id { get; }

        string Name { get; set; }

        int ParentPartnerPercentage { get; set; }

        int BrokerPercentage { get; set; }

        int IBPercentage { get; }

        decimal Volume { get; set; }

        event Action Updated;
    }
}
