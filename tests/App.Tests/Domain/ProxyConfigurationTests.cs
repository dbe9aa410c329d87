/*
 * Tests that ProxyConfiguration copies its proxies deeply and survives a round trip through its
 * memento form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Xunit;

namespace App.Tests.Domain
{
    public class ProxyConfigurationTests
    {
        [Fact]
        public void Proxy_list_copies_and_survives_the_saved_form_without_sharing_connections()
        {
            // The plant and proxy have different values in every field the round trip checks, so a
            // lost or swapped field would show.
            var plant = new PlantConnectionInfo("live", true, "plant1", TimeSpan.FromMilliseconds(40));
            var proxy = new ProxyInfo("10.0.0.1", TimeSpan.FromMilliseconds(25), "Frankfurt", "fra.example", true)
            {
                ConnectionsCollection = new ProxyConnectionsCollection(new Dictionary<string, IProxyConnectionsInfo> { ["node1"] = new ProxyConnectionsInfo(new[] { plant }) }),
                ErrorsCount = 3,
            };
            var configuration = new ProxyConfiguration(new DateTime(2026, 12, 14), new IProxyInfo[] { proxy });

            var copy = configuration.CreateCopy().ProxyInfos.Single();
            // Removing a node from the copy leaves the original's node in place, so the copy does
            // not share the dictionary. The copy does keep the error count of 3.
            copy.ConnectionsCollection.Connections.Remove("node1");
            Assert.True(proxy.ConnectionsCollection.Connections.ContainsKey("node1"));
            Assert.Equal(3, copy.ErrorsCount);

            // ToMemento then FromMemento restores the generation time, the proxy's address, names
            // and address flag, and each plant's environment, online flag, plant name and latency.
            var restored = configuration.ToMemento().FromMemento();
            var restoredProxy = restored.ProxyInfos.Single();
            Assert.Equal(configuration.GenerationTime, restored.GenerationTime);
            Assert.Equal(("10.0.0.1", "Frankfurt", "fra.example", true), (restoredProxy.IPAddress, restoredProxy.FriendlyName, restoredProxy.HostName, restoredProxy.UseIPAddress));
            var restoredPlant = restoredProxy.ConnectionsCollection.Connections["node1"].Plants.Single();
            Assert.Equal(("live", true, "plant1", TimeSpan.FromMilliseconds(40)), (restoredPlant.Environment, restoredPlant.IsOnline, restoredPlant.Plant, restoredPlant.MarketDataLatency));
            // The error count is not saved.
            Assert.Equal(0, restoredProxy.ErrorsCount);
        }
    }
}
