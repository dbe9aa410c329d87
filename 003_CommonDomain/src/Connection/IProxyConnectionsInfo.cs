/*
 * Read-only collection of plant connection details.
 */
using System.Collections.Generic;

namespace Common.Domain.Connection
{
    public interface IProxyConnectionsInfo
    {
        IReadOnlyCollection<IPlantConnectionInfo> Plants { get; }
    }
}
