/*
 * Proxy configuration snapshot: an optional generation time and the server proxy entries, an array
 * that starts empty rather than null.
 */
namespace Common.Domain.Persistence
{
    using System;

    public class ProxyConfigurationMemento
    {
        public ProxyConfigurationMemento()
        {
            this.Proxies = Array.Empty<ServerProxyInfoMemento>();
        }

        public DateTime? GenerationTime { get; set; }

        public ServerProxyInfoMemento[] Proxies { get; set; }
    }
}
