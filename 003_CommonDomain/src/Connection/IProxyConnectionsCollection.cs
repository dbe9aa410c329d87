/*
 * Maps string keys to IProxyConnectionsInfo in a plain, mutable Dictionary.
 */
using System.Collections.Generic;

namespace Common.Domain.Connection
{
    public interface IProxyConnectionsCollection
    {
        Dictionary<string, IProxyConnectionsInfo> Connections { get; }
    }
}
