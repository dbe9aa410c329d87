/*
 * Proxy list together with the time the configuration was generated.
 */
using System;

namespace Common.Domain.Connection
{
    public interface IProxyConfiguration
    {
        IProxyInfo[] ProxyInfos { get; }
        DateTime GenerationTime { get; }
    }
}
