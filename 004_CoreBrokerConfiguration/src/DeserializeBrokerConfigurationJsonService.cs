/*
 * Deserializes broker configuration JSON with Newtonsoft.Json into a model holding one dictionary
 * of brokers keyed by string. Each broker is split into optional sections, and any section absent
 * from the JSON stays null, which the translator turns into default values.
 */
using Newtonsoft.Json;

namespace Core.BrokerConfiguration
{
    public sealed class DeserializeBrokerConfigurationJsonService : IDeserializeBrokerConfigurationJsonService
    {
        public BrokerConfigurationSetJson DeserializeBrokerConfigurationJson(string content)
        {
            return JsonConvert.DeserializeObject<BrokerConfigurationSetJson>(content);
        }
    }

    /// <summary>
    /// Model class representing the outermost level of 'broker configurations', as supplied by WebWorker.
    /// </summary>
    public class BrokerConfigurationSetJson
    {
        /// <summary>
        /// A public field rather than a property, which Newtonsoft.Json fills the same way; it
        /// stays null when the key is absent, and the translator then reports "Brokers are empty".
        /// </summary>
        [JsonProperty("brokers")] 
        public System.Collections.Generic.Dictionary<string, BrokerConfigurationJson> Brokers;
        
        /// <summary>
        /// Read from the JSON key comparableVersionNumber; the translator does not use it.
        /// </summary>
        [JsonProperty("comparableVersionNumber")]
        public int CompatibleVersionNumber { get; set; }
    }

    /// <summary>
    /// Model class representing a single broker configuration, as supplied by WebWorker.
    /// </summary>
    public class BrokerConfigurationJson
    {
        [JsonProperty("BrokerInfo")]
        public BrokerInfoJson BrokerInfo { get; set; }

        [JsonProperty("FeatureSwitchingInfo")]
        public FeatureSwitchingInfoJson FeatureSwitchingInfo { get; set; }

        [JsonProperty("NetworkInfo")]
        public NetworkInfoJson NetworkInfo { get; set; }

        [JsonProperty("FundsManagement")]
        public FundsManagementJson FundsManagement { get; set; }

        [JsonProperty("SwapFree")]
        public SwapFreeJson SwapFree { get; set; }

        [JsonProperty("FixApi")]
        public FixApiJson FixApi { get; set; }

        [JsonProperty("Mobile")]
        public MobileJson Mobile { get; set; }

        [JsonProperty("MobileAndroid")]
        public MobileAndroidJson MobileAndroid { get; set; }

        [JsonProperty("MobileTouch")]
        public MobileTouchJson MobileTouch { get; set; }

        [JsonProperty("CrossBroker")]
        public CrossBrokerJson CrossBroker { get; set; }
    }
}
