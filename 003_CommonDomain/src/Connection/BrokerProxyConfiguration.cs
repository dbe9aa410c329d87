namespace Common.Domain.Connection
{
    /// <summary>
    /// Pairs a broker name with the proxy to use for that broker.
    /// </summary>
    public class BrokerProxyConfiguration
    {
        public BrokerProxyConfiguration(string immutableSimplifiedBrokerName, IProxyConfiguration proxyConfiguration)
        {
            ImmutableSimplifiedBrokerName = immutableSimplifiedBrokerName;
            ProxyConfiguration = proxyConfiguration;
        }

        //It tells us the simplified name of the broker, but we shouldn't change it
        public string ImmutableSimplifiedBrokerName { get; }
        
        public IProxyConfiguration ProxyConfiguration { get; }
    }
}
