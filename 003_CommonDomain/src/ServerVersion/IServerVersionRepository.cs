/*
 * Exposes the server version string, with ready status from IReadyStatusProvider.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.ServerVersion
{
    public interface IServerVersionRepository : IReadyStatusProvider
    {
        string ServerVersion { get; }
    }
}
