/*
 * Maps a server node's name as a plain value and its plants as a collection. Both entries are
 * keyed by property names through nameof.
 */
namespace Common.Domain.Persistence
{
    using Core.Mapper.Configuration;

    public class ProxyConnectionsInfoMementoMap : ClassMap<ProxyConnectionsInfoMemento>
    {
        public ProxyConnectionsInfoMementoMap()
        {
            this.Map(nameof(ProxyConnectionsInfoMemento.ServerNodeName),
                memento => memento.ServerNodeName,
                (memento, name) => memento.ServerNodeName = name);

            this.MapAsCollection(nameof(ProxyConnectionsInfoMemento.Plants),
                memento => memento.Plants,
                (memento, plants) => memento.Plants = plants);
        }
    }
}
