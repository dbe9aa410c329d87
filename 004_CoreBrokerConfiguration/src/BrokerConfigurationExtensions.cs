using Newtonsoft.Json;

namespace Core.BrokerConfiguration
{
    /// <summary>
    /// Extension methods to make it easy to obtain JSON, for logging etc.
    /// </summary>
    public static class BrokerConfigurationExtensions
    {
        /// <summary>
        /// Gets the JSON representation of the <see cref="IBrokerConfiguration"/>.
        /// </summary>
        /// <param name="self">The <see cref="IBrokerConfiguration"/> to get the JSON representation for</param>
        /// <returns>The JSON representation for the <see cref="IBrokerConfiguration"/></returns>
        public static string ToLogString(this IBrokerConfiguration self)
        {
            // Serializes the runtime type, so every public property appears in the output,
            // including the computed SolsatoBroker.
            return JsonConvert.SerializeObject(self);
        }
    }
}
