/*
 * Supplies the proxy configurations that proxy lists are built from; the BrokerProxies array is
 * marked obsolete.
 */
using System;

namespace Common.Domain.Connection {
  public interface IProxyListsBuildConfiguration {
    [Obsolete]
    BrokerProxyConfiguration[] BrokerProxies { get; }
    IProxyConfiguration NewBPAConfiguration { get; }
  }
}
