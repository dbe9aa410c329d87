/*
 * Maps the wrapper's single array as a collection entry named after its property. Each element is
 * a proxy connection info memento, so elements are persisted through that memento's own mapping.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Persistence
{
    public class ProxyConnectionsCollectionMementoMap : ClassMap<ProxyConnectionsCollectionMemento>
    {
        public ProxyConnectionsCollectionMementoMap()
        {
            this.MapAsCollection(
                nameof(ProxyConnectionsCollectionMemento.ProxyConnections),
                memento => memento.ProxyConnections,
                (memento, mementoes) => memento.ProxyConnections = mementoes);
        }
    }
}
