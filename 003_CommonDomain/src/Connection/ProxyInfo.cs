/*
 * Describes one proxy endpoint: its address, host name, friendly name, the environments it serves,
 * and measured latency.
 */
using System;
using System.Diagnostics;
using Config.Api;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The debugger shows host, IP and latency so proxies can be compared quickly.
    /// </summary>
    [DebuggerDisplay("{HostName}({IPAddress}) :: {UserToProxyLatency}")]
    public class ProxyInfo : IProxyInfo
    {
        public ProxyInfo(
            string ipAddress, 
            TimeSpan? userToProxyLatency, 
            string friendlyName, 
            string hostName,
            bool useIPAddress = false,               
            params ProxyEnvironment[] proxyEnvironments)
        {
            IPAddress = ipAddress;
            UseIPAddress = useIPAddress;
            FriendlyName = friendlyName;
            HostName = hostName;
            UserToProxyLatency = userToProxyLatency;
            ProxyEnvironments = proxyEnvironments;
        }
        
        public bool UseIPAddress { get; }
        public string FriendlyName { get; }
        public ProxyEnvironment[] ProxyEnvironments { get; }
        /// <summary>
        /// Latency, IP address, connections collection and error count stay settable so they can be
        /// updated after construction. ConnectionsCollection stays null until something assigns it.
        /// </summary>
        public TimeSpan? UserToProxyLatency { get; set; }
        public IProxyConnectionsCollection ConnectionsCollection { get; set; }
        public string HostName { get; }
        public string IPAddress { get; set; }
        public int ErrorsCount { get; set; }
    }
}
