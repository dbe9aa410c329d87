/*
 * Wraps the array of per-server proxy connection entries, which starts as an empty array.
 */
namespace Common.Domain.Persistence
{
    using System;

    public class ProxyConnectionsCollectionMemento
    {
        public ProxyConnectionsInfoMemento[] ProxyConnections { get; set; } = Array.Empty<ProxyConnectionsInfoMemento>();
    }
}
