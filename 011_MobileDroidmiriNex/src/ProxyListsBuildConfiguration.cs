using System;
using System.Net;
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// The proxies the app connects through: the one host (name or IP address) that the process
    /// setting CID_HUB_HOST names; without it the list is empty and no hub connection opens. No broker
    /// has proxies of its own. The process setting CID_HUB_PORT, when set, gives the port in place of the build's (443).
    /// </summary>
    public sealed class ProxyListsBuildConfiguration : IProxyListsBuildConfiguration
    {
        public const string HubHostSetting = "CID_HUB_HOST";
        public const string HubPortSetting = "CID_HUB_PORT";
        /// <summary>The process setting that names the maintenance document (DroidBuildConfiguration's MaintenanceUrl).</summary>
        public const string MaintenanceUrlSetting = "CID_MAINTENANCE_URL";

        /// <summary>The proxy host's port: the process setting CID_HUB_PORT when it names one, else the build's.</summary>
        public static int Port(int buildPort) => int.TryParse(Environment.GetEnvironmentVariable(HubPortSetting), out var port) ? port : buildPort;

        public ProxyListsBuildConfiguration()
        {
            var host = Environment.GetEnvironmentVariable(HubHostSetting);
            var isAddress = IPAddress.TryParse(host, out _);
            NewBPAConfiguration = new ProxyConfiguration(DateTime.UtcNow, string.IsNullOrEmpty(host)
                ? new IProxyInfo[0]
                : new IProxyInfo[] { new ProxyInfo(isAddress ? host : null, null, host, host, isAddress) });
        }

        [Obsolete]
        public BrokerProxyConfiguration[] BrokerProxies { get; } = new BrokerProxyConfiguration[0];

        public IProxyConfiguration NewBPAConfiguration { get; }
    }
}
