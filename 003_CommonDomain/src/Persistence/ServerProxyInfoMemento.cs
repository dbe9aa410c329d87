/*
 * State for one server proxy: its IP address, host name, display name, UseIPAddress flag and
 * optional user-to-proxy latency. It also holds its environments and its connections collection.
 */
namespace Common.Domain.Persistence
{
    using System;

    public class ServerProxyInfoMemento
    {
        /// <summary>
        /// Both containers are filled here, so they are never null after construction, while the
        /// string properties start null.
        /// </summary>
        public ServerProxyInfoMemento()
        {
            this.ProxyEnvironments = Array.Empty<ProxyEnvironmentMemento>();
            this.ConnectionsCollectionMemento = new ProxyConnectionsCollectionMemento();
        }

        public string ServerIpAddress { get; set; }

        public TimeSpan? UserToProxyLatency { get; set; }

        public string FriendlyName { get; set; }

        public string HostName { get; set; }

        public bool UseIPAddress { get; set; }

        public ProxyEnvironmentMemento[] ProxyEnvironments { get; set; }

        public ProxyConnectionsCollectionMemento ConnectionsCollectionMemento { get; set; }
    }
}
