/*
 * Describes a broker's configuration and the two steps that produce it. The JSON text is first
 * read into a BrokerConfigurationSetJson object model, and that model is then translated into
 * configurations, with anomalies collected as text. The combined service takes the JSON string and
 * returns the same pair as the translator, so a caller gets both the configurations and the
 * anomalies from one call. Both translate methods also take whether the platform is Android.
 */
namespace Core.BrokerConfiguration
{
    /// <summary>
    /// A broker's configuration, as translated from the WebWorker JSON (see <see cref="BrokerConfiguration"/>).
    /// </summary>
    public interface IBrokerConfiguration
    {
        /// <summary>
        /// Every member here has only a getter, so users of this interface can read a configuration
        /// but cannot change it.
        /// </summary>
        string PlantId { get; }
        string Name { get; }
        string ImmutableSimplifiedName { get; }
        bool IsSqaEnabled { get; }
        bool ShowAutochartists { get; }
        bool IsSwapFreeEnabled { get; }
        bool IsFixApiAvailable { get; }
        bool SolsatoBroker { get; }
        bool ChatEnabled { get; }
        bool IsNotEnoughBalanceRedirectEnabled { get; }
        bool IsCopyEnabled { get; }
        bool HideCopyHelpMessageButton { get; }
        bool IsBottomMenuEnabled { get; }
        bool ShowRefer { get; }
        bool ShowLeverageRequest { get; }
        bool ShowMarketSentiments { get; }
        bool ShowTradingCentral { get; }
        bool IsDepositAppEnabled { get; }
        bool IsFundsManagementEnabled { get; }
        bool IsBlotterEnabled { get; }
        string CrossBrokerGroupName { get; }
        string ProxyListUrl { get; }
        bool IsExcludedFromBigCrossBroker { get; }
        bool IsAccountCreationEnabled { get; }
        bool IsFeaturedBroker { get; }
        string AccountCreationUrl { get; }
        int SortingNumber { get; }
        bool IsSuspended { get; }
        string WebSite { get; }
        bool IsCopyHelpButtonEnabled { get; }
    }

    /// <summary>Translates the JSON object model into broker configurations, collecting anomalies.</summary>
    public interface IBrokerConfigurationTranslator
    {
        (IBrokerConfiguration[] brokerConfigurations, System.Collections.Generic.List<string> anomalies) Translate(
            BrokerConfigurationSetJson brokerConfigurationSetJson, bool isAndroid);
    }

    /// <summary>Reads the broker configuration JSON into its object model.</summary>
    public interface IDeserializeBrokerConfigurationJsonService
    {
        /// <summary>
        /// Only reads the text into the model; translation and anomaly collection happen in
        /// IBrokerConfigurationTranslator, which takes the returned model.
        /// </summary>
        BrokerConfigurationSetJson DeserializeBrokerConfigurationJson(string content);
    }

    /// <summary>Reads and translates the broker configuration JSON in one call.</summary>
    public interface IDeserializeAndTranslateBrokerConfigurationJsonService
    {
        (IBrokerConfiguration[] brokerConfigurations, System.Collections.Generic.List<string> anomalies) Translate(string json, bool isAndroid);
    }
}
