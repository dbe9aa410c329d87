/*
 * Describes a proxy. Host name, friendly name, environments and the use-IP flag are read-only,
 * while IP address, user-to-proxy latency, connections collection and error count can be set by
 * callers.
 */
using System;

namespace Common.Domain.Connection {
  public interface IProxyInfo {
    string HostName { get; }
    string IPAddress { get; set; }
    bool UseIPAddress { get; }
    string FriendlyName { get; }
    ProxyEnvironment[] ProxyEnvironments { get; }
    TimeSpan? UserToProxyLatency { get; set; }
    IProxyConnectionsCollection ConnectionsCollection { get; set; }
    int ErrorsCount { get; set; }
  }
}
