using System;

namespace Common.Domain.Connection
{
    /// <summary>A list of proxies, as generated at <see cref="GenerationTime"/>.</summary>
    public class ProxyConfiguration : IProxyConfiguration
    {
        public ProxyConfiguration(DateTime generationTime, IProxyInfo[] proxyInfos)
        {
            GenerationTime = generationTime;
            ProxyInfos = proxyInfos;
        }

        public IProxyInfo[] ProxyInfos { get; }

        public DateTime GenerationTime { get; }
    }

    /// <summary>An environment (type and name, e.g. "live"/"demo") that a proxy serves.</summary>
    public class ProxyEnvironment
    {
        public ProxyEnvironment(string environmentType, string environmentName)
        {
            EnvironmentType = environmentType;
            EnvironmentName = environmentName;
        }

        public string EnvironmentType { get; }

        public string EnvironmentName { get; }
    }
}
