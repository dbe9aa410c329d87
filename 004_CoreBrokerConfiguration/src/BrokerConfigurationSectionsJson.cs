/*
 * Plain data classes that a JSON deserializer fills from a broker's configuration sections; they
 * hold no logic. Switches are nullable booleans, so the code that reads them must pick the value
 * for a switch left null. The two mobile platform sections share one base.
 */
namespace Core.BrokerConfiguration
{
    // The sections of one broker's JSON (see BrokerConfigurationJson); an absent value stays null.

    public class BrokerInfoJson
    {
        public string Name { get; set; }
        public string ImmutableSimplifiedName { get; set; }
        public string WebSite { get; set; }
    }

    public class FeatureSwitchingInfoJson
    {
        public bool? SQAEnabled { get; set; }
        public bool? ShowAutochartists { get; set; }
        public bool? ChatEnabled { get; set; }
    }

    public class NetworkInfoJson
    {
        public string PlantId { get; set; }
        public string ProxyListUrl { get; set; }
    }

    public class FundsManagementJson
    {
        public bool? IsEnabled { get; set; }
    }

    public class SwapFreeJson
    {
        public bool? IsEnabled { get; set; }
    }

    public class FixApiJson
    {
        public bool? Available { get; set; }
    }

    public class MobileJson
    {
        public bool? IsNotEnoughBalanceRedirectEnabled { get; set; }
        public bool? IsCopyEnabled { get; set; }
        public bool? HideCopyHelpMessageButton { get; set; }
        public bool? ShowRefer { get; set; }
        public bool? ShowLeverageRequest { get; set; }
        public bool? ShowMarketSentiments { get; set; }
        public bool? ShowTradingCentral { get; set; }
        public bool? IsCopyHelpButtonEnabled { get; set; }
    }

    /// <summary>The switches that each platform section (MobileAndroid, MobileTouch) carries.</summary>
    public class MobilePlatformJson
    {
        public bool? IsBottomMenuEnabled { get; set; }
        public bool? IsDepositAppEnabled { get; set; }
        public bool? IsBlotterEnabled { get; set; }
    }

    /// <summary>
    /// Adds no members; a separate type per section gives each section its own type while both read
    /// the same three switches from the base.
    /// </summary>
    public class MobileAndroidJson : MobilePlatformJson
    {
    }

    public class MobileTouchJson : MobilePlatformJson
    {
    }

    public class CrossBrokerJson
    {
        public string CrossBrokerGroupName { get; set; }
        public string AccountCreationUrl { get; set; }
        public bool? IsExcludedFromBigCrossBroker { get; set; }
        public bool? IsAccountCreationEnabled { get; set; }
        public bool? IsFeaturedBroker { get; set; }
        /// <summary>
        /// The only numeric field; like the switches it is nullable, so a broker without a sorting
        /// number reads as null rather than 0.
        /// </summary>
        public int? SortingNumber { get; set; }
        public bool? IsSuspended { get; set; }
    }
}
