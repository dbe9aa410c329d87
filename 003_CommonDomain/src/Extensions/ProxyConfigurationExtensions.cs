/*
 * Copies proxy configurations and converts them to and from memento objects. CreateCopy builds a
 * new ProxyInfo for every proxy and puts its connections into a new dictionary, but that
 * dictionary's connection-info values are reused rather than cloned. ToMemento walks the tree from
 * configuration to proxies, environments, per-server-node connections and plant connection info.
 * FromMemento rebuilds the same tree in the opposite direction. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Persistence;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Extensions
{
    public static class ProxyConfigurationExtensions
    {
        /// <summary>
        /// A null connections collection stays null in the copy; otherwise the new dictionary holds
        /// the same server-node keys and value objects. ErrorsCount and the connections are set
        /// through the initializer after construction.
        /// </summary>
        private static IProxyInfo CreateCopy(this IProxyInfo proxyInfo)
        {
            var connectionsCollection = proxyInfo.ConnectionsCollection is null
                ? null
                : new ProxyConnectionsCollection(proxyInfo.ConnectionsCollection.Connections.ToDictionary(k => k.Key, k => k.Value));

            return new ProxyInfo(
                proxyInfo.IPAddress,
                proxyInfo.UserToProxyLatency,
                proxyInfo.FriendlyName,
                proxyInfo.HostName,
                proxyInfo.UseIPAddress,
                proxyInfo.ProxyEnvironments)
            {
                ConnectionsCollection = connectionsCollection,
                ErrorsCount = proxyInfo.ErrorsCount
            };
        }

        /// <summary>
        /// The result keeps the generation time and holds only new proxy info objects, so no
        /// ProxyInfo instance is shared with the source.
        /// </summary>
        public static IProxyConfiguration CreateCopy(this IProxyConfiguration proxyConfiguration)
        {
            var newProxyInfos = (proxyConfiguration).ProxyInfos
                .Select(p => p.CreateCopy())
                .ToArray();

            return new ProxyConfiguration(proxyConfiguration.GenerationTime, newProxyInfos);
        }

        private static ProxyEnvironment CreateEnvironmentFromMemento(ProxyEnvironmentMemento memento)
        {
            // A null environment type becomes an empty string; the name is passed through NotNull.
            return new ProxyEnvironment(memento.EnvironmentType ?? string.Empty, memento.EnvironmentName.NotNull());
        }

        public static ProxyConfigurationMemento ToMemento(this IProxyConfiguration configuration)
        {
            return new()
            {
                GenerationTime = configuration.GenerationTime,
                Proxies = configuration.ProxyInfos.Select(CreateProxyInfoMemento).ToArray()
            };
        }

        /// <summary>
        /// IPAddress is stored as ServerIpAddress. A null connections collection becomes an empty
        /// memento rather than null. ErrorsCount is not written.
        /// </summary>
        public static ServerProxyInfoMemento CreateProxyInfoMemento(this IProxyInfo proxyInfo)
        {
            return new()
            {
                UserToProxyLatency = proxyInfo.UserToProxyLatency,
                FriendlyName = proxyInfo.FriendlyName,
                HostName = proxyInfo.HostName,
                ServerIpAddress = proxyInfo.IPAddress,
                ProxyEnvironments = proxyInfo.ProxyEnvironments.Select(CreateEnvironmentMemento).ToArray(),
                ConnectionsCollectionMemento = ToMemento(proxyInfo.ConnectionsCollection),
                UseIPAddress = proxyInfo.UseIPAddress
            };
        }

        private static ProxyConnectionsCollectionMemento ToMemento(IProxyConnectionsCollection proxyInfoConnectionsCollection)
        {
            // Null input gives a default-constructed memento instead of null.
            if (proxyInfoConnectionsCollection is null)
                return new ProxyConnectionsCollectionMemento();

            return new()
            {
                ProxyConnections = proxyInfoConnectionsCollection.Connections.Select(ToMemento).ToArray()
            };
        }

        /// <summary>
        /// Each dictionary entry becomes one memento: the key is stored as ServerNodeName and each
        /// plant of the value becomes a plant memento.
        /// </summary>
        private static ProxyConnectionsInfoMemento ToMemento(KeyValuePair<string, IProxyConnectionsInfo> proxyInfoConnections)
        {
            return new()
            {
                ServerNodeName = proxyInfoConnections.Key,
                Plants = proxyInfoConnections.Value.Plants.Select(ToMemento).ToArray()
            };
        }

        private static PlantConnectionInfoMemento ToMemento(IPlantConnectionInfo plantConnectionInfo)
        {
            return new()
            {
                Environment = plantConnectionInfo.Environment,
                IsOnline = plantConnectionInfo.IsOnline,
                Plant = plantConnectionInfo.Plant,
                MarketDataLatency = plantConnectionInfo.MarketDataLatency
            };
        }

        private static ProxyEnvironmentMemento CreateEnvironmentMemento(ProxyEnvironment proxyEnvironment)
        {
            return new ProxyEnvironmentMemento()
            {
                EnvironmentName = proxyEnvironment.EnvironmentName,
                EnvironmentType = proxyEnvironment.EnvironmentType
            };
        }

        /// <summary>
        /// A missing generation time is restored as DateTime.MinValue. Each proxy memento is
        /// rebuilt through CreateServerProxyInfoFromMemento.
        /// </summary>
        public static ProxyConfiguration FromMemento(this ProxyConfigurationMemento memento)
        {
            return new ProxyConfiguration(
                memento.GenerationTime ?? DateTime.MinValue,
                memento.Proxies.Select(CreateServerProxyInfoFromMemento).ToArray());
        }

        /// <summary>
        /// ErrorsCount is neither written by CreateProxyInfoMemento nor read here, so rebuilt proxy
        /// infos do not carry the original count.
        /// </summary>
        public static IProxyInfo CreateServerProxyInfoFromMemento(this ServerProxyInfoMemento memento)
        {
            return new ProxyInfo(
                memento.ServerIpAddress,
                memento.UserToProxyLatency,
                memento.FriendlyName,
                memento.HostName,
                memento.UseIPAddress,
                memento.ProxyEnvironments.Select(CreateEnvironmentFromMemento).ToArray())
            {
                ConnectionsCollection = FromMemento(memento.ConnectionsCollectionMemento)
            };
        }

        private static IProxyConnectionsCollection FromMemento(ProxyConnectionsCollectionMemento memento)
        {
            // The server node name becomes the dictionary key and the rebuilt info becomes the
            // value; ToDictionary throws if two mementos share a ServerNodeName.
            return new ProxyConnectionsCollection(memento.ProxyConnections.Select(a => (a.ServerNodeName, FromMemento(a))).ToDictionary(tuple => tuple.ServerNodeName, tuple => tuple.Item2));
        }

        private static IProxyConnectionsInfo FromMemento(ProxyConnectionsInfoMemento memento)
        {
            return new ProxyConnectionsInfo(
                memento.Plants.Select(FromMemento).ToArray());
        }

        /// <summary>
        /// The four plant fields go back in constructor order: environment, online flag, plant,
        /// market-data latency.
        /// </summary>
        private static IPlantConnectionInfo FromMemento(PlantConnectionInfoMemento memento)
        {
            return new PlantConnectionInfo(memento.Environment, memento.IsOnline, memento.Plant, memento.MarketDataLatency);
        }
    }
}
