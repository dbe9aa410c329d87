using System;
using System.Collections.Generic;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The proxy's connections, by server node name.
    /// </summary>
    public class ProxyConnectionsCollection : IProxyConnectionsCollection
    {
        public ProxyConnectionsCollection(Dictionary<string, IProxyConnectionsInfo> connections)
        {
            Connections = connections;
        }

        public Dictionary<string, IProxyConnectionsInfo> Connections { get; }
    }

    /// <summary>
    /// The plants a server node reaches.
    /// </summary>
    public class ProxyConnectionsInfo : IProxyConnectionsInfo
    {
        public ProxyConnectionsInfo(IReadOnlyCollection<IPlantConnectionInfo> plants)
        {
            Plants = plants;
        }

        public IReadOnlyCollection<IPlantConnectionInfo> Plants { get; }
    }

    /// <summary>
    /// Whether one plant is online and its market data latency.
    /// </summary>
    public class PlantConnectionInfo : IPlantConnectionInfo
    {
        public PlantConnectionInfo(string environment, bool isOnline, string plant, TimeSpan? marketDataLatency)
        {
            Environment = environment;
            IsOnline = isOnline;
            Plant = plant;
            MarketDataLatency = marketDataLatency;
        }

        public string Environment { get; }
        public bool IsOnline { get; }
        public string Plant { get; }
        public TimeSpan? MarketDataLatency { get; }
    }
}
