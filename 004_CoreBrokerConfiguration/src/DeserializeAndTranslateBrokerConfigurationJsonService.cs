/*
 * Chains the JSON deserializer and the translator, so a caller can go from raw JSON text to broker
 * configurations and anomalies in one call.
 */
using System.Collections.Generic;

namespace Core.BrokerConfiguration
{
    public sealed class DeserializeAndTranslateBrokerConfigurationJsonService : IDeserializeAndTranslateBrokerConfigurationJsonService
    {
        private readonly IBrokerConfigurationTranslator _brokerConfigurationTranslator;
        private readonly IDeserializeBrokerConfigurationJsonService _deserializeBrokerConfigurationJsonService;

        public DeserializeAndTranslateBrokerConfigurationJsonService(IDeserializeBrokerConfigurationJsonService deserializeBrokerConfigurationJsonService, IBrokerConfigurationTranslator brokerConfigurationTranslator)
        {
            _deserializeBrokerConfigurationJsonService = deserializeBrokerConfigurationJsonService;
            _brokerConfigurationTranslator = brokerConfigurationTranslator;
        }
        
        public (IBrokerConfiguration[] brokerConfigurations, List<string> anomalies) Translate(string json, bool isAndroid) {
            // Validation is left to the translator: a document without a brokers object comes back
            // as an anomaly rather than an error raised here.
            var model = _deserializeBrokerConfigurationJsonService.DeserializeBrokerConfigurationJson(json);
            var (brokerConfigurations, anomalies) = _brokerConfigurationTranslator.Translate(model, isAndroid);
            return (brokerConfigurations, anomalies);
        }
    }
}
