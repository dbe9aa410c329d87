/*
 * Returns a short title string for a broker, given its immutable simplified broker name.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories
{
    public interface IBrokerShortTitleRepository : IReadyStatusProvider
    {
        string GetTitle(string immutableSimplifiedBrokerName);
    }
}
