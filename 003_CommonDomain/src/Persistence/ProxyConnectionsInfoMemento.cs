/*
 * Connection state for one server node: its name, empty by default, and the plants reached through
 * it.
 */
namespace Common.Domain.Persistence
{
    using System;

    public class ProxyConnectionsInfoMemento
    {
        public string ServerNodeName { get; set; } = string.Empty;

        public PlantConnectionInfoMemento[] Plants { get; set; } = Array.Empty<PlantConnectionInfoMemento>();
    }
}
