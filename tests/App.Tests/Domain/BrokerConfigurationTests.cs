/*
 * Checks that broker configuration JSON is read and translated into per-broker settings for one
 * platform. Translate returns the broker list together with a list of anomaly messages. The
 * MobileAndroid section applies when isAndroid is true and MobileTouch otherwise. Missing or
 * inconsistent data shows up as anomalies next to a configuration that is still built; only
 * malformed JSON throws.
 */
using System.Linq;
using Core.BrokerConfiguration;
using Newtonsoft.Json;
using Xunit;

namespace App.Tests.Domain
{
    public class BrokerConfigurationTests
    {
        /// <summary>
        /// Combines the JSON deserializer with the translator; one shared instance serves every
        /// test.
        /// </summary>
        private static readonly DeserializeAndTranslateBrokerConfigurationJsonService Service =
            new DeserializeAndTranslateBrokerConfigurationJsonService(new DeserializeBrokerConfigurationJsonService(), new BrokerConfigurationTranslator());

        /// <summary>
        /// One broker keyed "demo". Its Android and touch sections disagree on the bottom menu and
        /// the deposit app, so each platform's result can be told apart.
        /// </summary>
        private const string Json = @"{
  ""comparableVersionNumber"": 3,
  ""brokers"": {
    ""demo"": {
      ""BrokerInfo"": { ""Name"": ""Demo Broker"", ""ImmutableSimplifiedName"": ""Demo Broker 1"", ""WebSite"": ""https://demo.example"" },
      ""NetworkInfo"": { ""PlantId"": ""demo"", ""ProxyListUrl"": ""https://plist.example/demo"" },
      ""FeatureSwitchingInfo"": { ""SQAEnabled"": true, ""ChatEnabled"": true },
      ""FundsManagement"": { ""IsEnabled"": true },
      ""Mobile"": { ""IsCopyEnabled"": true },
      ""MobileAndroid"": { ""IsBottomMenuEnabled"": true, ""IsBlotterEnabled"": true },
      ""MobileTouch"": { ""IsBottomMenuEnabled"": false, ""IsDepositAppEnabled"": true },
      ""CrossBroker"": { ""CrossBrokerGroupName"": ""group"", ""SortingNumber"": 7 }
    }
  }
}";

        [Fact]
        public void Json_is_read_and_translated_for_the_platform()
        {
            var (brokers, anomalies) = Service.Translate(Json, isAndroid: true);

            Assert.Empty(anomalies);
            var broker = Assert.Single(brokers);
            Assert.Equal(("demo", "Demo Broker", "Demo Broker 1", "https://demo.example"), (broker.PlantId, broker.Name, broker.ImmutableSimplifiedName, broker.WebSite));
            Assert.True(broker.IsSqaEnabled && broker.ChatEnabled && broker.IsFundsManagementEnabled && broker.IsCopyEnabled);
            Assert.True(broker.IsBottomMenuEnabled && broker.IsBlotterEnabled);
            // The Android section never sets the deposit app, so it is false on Android even
            // though the touch section enables it.
            Assert.False(broker.IsDepositAppEnabled);
            Assert.Equal(("group", 7, "https://plist.example/demo"), (broker.CrossBrokerGroupName, broker.SortingNumber, broker.ProxyListUrl));
            // Absent switches default to false, except the copy help button.
            Assert.False(broker.ShowRefer);
            Assert.True(broker.IsCopyHelpButtonEnabled);
            // The log string includes switches absent from the JSON with their false default.
            Assert.Contains("\"SolsatoBroker\":false", broker.ToLogString());

            var (touch, touchAnomalies) = Service.Translate(Json, isAndroid: false);
            Assert.Empty(touchAnomalies);
            Assert.True(touch.Single().IsDepositAppEnabled);
            Assert.False(touch.Single().IsBottomMenuEnabled);
        }

        [Fact]
        public void Anomalies_are_reported_not_thrown()
        {
            // An object without brokers yields no brokers and one anomaly instead of an exception.
            Assert.Equal(new[] { "Brokers are empty" }, Service.Translate("{}", true).anomalies);
            // A null entry empties the whole result, dropping even the empty broker "a", and gives
            // a single anomaly.
            var withNull = Service.Translate(@"{ ""brokers"": { ""a"": { }, ""b"": null } }", true);
            Assert.Empty(withNull.brokerConfigurations);
            Assert.Equal(new[] { "Brokers contains null" }, withNull.anomalies);

            var (brokers, anomalies) = Service.Translate(
                @"{ ""brokers"": { ""a"": { ""BrokerInfo"": { ""ImmutableSimplifiedName"": ""Broker-1"" }, ""MobileAndroid"": { ""IsBlotterEnabled"": true } } } }", true);
            // The anomalies come in this order, and all of them are reported together rather than
            // stopping at the first.
            Assert.Equal(new[]
            {
                "NetworkInfo.PlantId is null",
                "BrokerInfo.Name is null",
                "ImmutableSimplifiedName has invalid chars",
                "IsBlotterEnabled cannot be 'yes' if IsBottomMenuEnabled is 'no'"
            }, anomalies);
            // Missing required strings become empty, and the inconsistent pair is passed on.
            Assert.Equal(("", ""), (brokers[0].PlantId, brokers[0].Name));
            Assert.True(brokers[0].IsBlotterEnabled);
            // ProxyListUrl stays null, unlike the required strings, which become empty.
            Assert.Null(brokers[0].ProxyListUrl);

            // Unparseable text is the one case that throws, as a JsonException or a subtype.
            Assert.ThrowsAny<JsonException>(() => Service.Translate("{ brokers: ", true));
        }
    }
}
