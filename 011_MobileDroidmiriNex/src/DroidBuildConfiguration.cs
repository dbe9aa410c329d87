/*
 * Supplies a fixed set of build settings for the Android app through one lazily created object
 * exposed as IDroidBuildConfiguration. Every member is an explicit interface implementation, so
 * callers reach it only through an IBuildConfiguration, IDroidBuildConfiguration or
 * IShowDevelopmentFeatures reference, never through the class type. Members with an initializer
 * are computed once, when the single instance is constructed, while expression-bodied members are
 * evaluated again on each read. Most values are literals; the two ports come from
 * ProxyListsBuildConfiguration.Port and the maintenance URL comes from the process environment.
 */
using System;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Core.BrokerConfiguration;
using Core.Framework.Extension.Application.Configuration;

namespace Mobile.Droid.miriNex
{
    public sealed class DroidBuildConfiguration : IDroidBuildConfiguration, IBuildConfiguration, IShowDevelopmentFeatures
    {
        /// <summary>
        /// Stays null until Instance is first read, then holds the one shared object.
        /// </summary>
        private static IDroidBuildConfiguration _instance;

        /// <summary>
        /// The first read constructs the object and caches it in _instance, which runs every
        /// property initializer below, including the environment lookup; later reads return that
        /// same object.
        /// </summary>
        public static IDroidBuildConfiguration Instance => _instance ?? (_instance = new DroidBuildConfiguration());

        #region IShowDevelopmentFeatures Members

        /// <summary>
        /// Both development switches return false, so test tools and development features are off
        /// in this build.
        /// </summary>
        bool IShowDevelopmentFeatures.ShowTestTools => false;

        bool IShowDevelopmentFeatures.ShowDevelopmentFeatures => false;
        #endregion

        string IBuildConfiguration.MarketUrl => @"https://play.google.com/store/apps/details?id=com.teldalio.ct";
        /// <summary>
        /// Computed once at construction by passing 443 to ProxyListsBuildConfiguration.Port;
        /// CIdWebSocketPort is set by the same call.
        /// </summary>
        int IBuildConfiguration.ServerWebSocketPort { get; } = ProxyListsBuildConfiguration.Port(443);
        /// <summary>
        /// Both the socket connect limit and the SSL authentication limit are whole-second counts
        /// of 10.
        /// </summary>
        int IBuildConfiguration.SocketConnectTimeoutInSeconds { get; } = 10;
        int IBuildConfiguration.SslStreamAuthenticateTimeoutInSeconds { get; } = 10;

        /// <summary>
        /// The build's "https://plist.platform.example/maintenance.json" is not read on this machine: the process setting
        /// CID_MAINTENANCE_URL names the document (the hub stand-in's), and without it none is read, as no hub connection
        /// opens without CID_HUB_HOST.
        /// </summary>
        string IBuildConfiguration.MaintenanceUrl { get; } =
            Environment.GetEnvironmentVariable(ProxyListsBuildConfiguration.MaintenanceUrlSetting);

        /// <summary>
        /// Null rather than 0, so no fixed proxy count is configured for this build.
        /// </summary>
        int? IBuildConfiguration.NewBpaProxyCount { get; } = null;
        string IBuildConfiguration.NewBpaProxyListUrl { get; } = "https://plist.platformcloud.example/cs/crossbroker/plist";
        /// <summary>
        /// An empty string, not null, so callers that only check for null will still receive a URL
        /// value.
        /// </summary>
        string IBuildConfiguration.NewBpaConnectionsTestUrl { get; } = "";
        string IBuildConfiguration.Version => "4.8.65534.54452";
        /// <summary>
        /// Equals the first two components of Version: "4.8.65534.54452" gives "4.8".
        /// </summary>
        string IBuildConfiguration.TwoComponentVersion { get; } = "4.8";
        string IBuildConfiguration.RevisionNumber { get; } = "07a1a25194a47b733ae14808eef92f20ba3a7b2c";
        bool IBuildConfiguration.IsLocalBuild => false;
        string IBuildConfiguration.ProductName { get; } = "cTrader";

        string IBuildConfiguration.OriginalImmutableSimplifiedName { get; } = "Teldalio";
        string IBuildConfiguration.OriginalBrokerName { get; } = "Teldalio";
        bool IBuildConfiguration.IsElronexBroker { get; } = false;
        /// <summary>
        /// This is never assigned, so it is always null. That matches IsElronexBroker being false.
        /// </summary>
        IElronexBrokerInfo IBuildConfiguration.ElronexBrokerInfo { get; }

        string IBuildConfiguration.MiriNexIdName { get; } = "cTrader ID";
        string IBuildConfiguration.CBraltarUrl { get; } = "https://cbraltar3.brokerhub.example/hello/";
        string IBuildConfiguration.CBraltarTroubleshootingUrl { get; } = "https://cbraltar3.brokerhub.example/troubleshooting/";
        int IBuildConfiguration.MemoryLogMaxMessages { get; } = 10000;
        string IBuildConfiguration.SSOUrl { get; } = @"https://id.platform.example";
        int IBuildConfiguration.CIdWebSocketPort { get; } = ProxyListsBuildConfiguration.Port(443);
        /// <summary>
        /// Expression-bodied, so each read builds a new PartnerInfo holding a new array of three
        /// redirect destinations; two reads never return the same object.
        /// </summary>
        IPartnerInfo IBuildConfiguration.PartnerInfo => new PartnerInfo
        ( 
            "http://web.platform.example",
            new RedirectDestination[]
            {
                new RedirectDestination("cTrader Web", "https://web.platform.example"),
                new RedirectDestination("cTrader for Windows", "https://download.platform.example/platform-setup.exe"),
                new RedirectDestination("cMirror", "https://mirror.platform.example")
            }
        );


        string IBuildConfiguration.ApplicationId { get; } = @"YOUR_APPLICATION_ID";
        string IBuildConfiguration.GATrackId { get; } = @"YOUR_GA_TRACKING_ID";
        /// <summary>
        /// Empty, so no AppsFlyer key is supplied.
        /// </summary>
        string IBuildConfiguration.AppsFlyerKey { get; } = "";
        string IBuildConfiguration.AppCenterSecretKey { get; } = "YOUR_APPCENTER_SECRET";
        string IBuildConfiguration.CTraderWebUrl { get; } = "https://web.platform.example";
        string IBuildConfiguration.DeeplinkHost { get; } = @"web.platform.example";
        string IBuildConfiguration.CustomLinkScheme { get; } = "ctrader-dev";
        /// <summary>
        /// 60.0 seconds, one minute, for both the keep-alive period and the background activity
        /// timeout.
        /// </summary>
        TimeSpan IDroidBuildConfiguration.DefaultKeepAlivePeriod { get; } = TimeSpan.FromSeconds(60.0);
        TimeSpan IDroidBuildConfiguration.BackgroundActivityTimeout { get; } = TimeSpan.FromSeconds(60.0);
        bool IDroidBuildConfiguration.IsSilentStartEnabled { get; } = true;
        bool IBuildConfiguration.IsAreaChartSelectedByDefault { get; } = false;
        bool IBuildConfiguration.ShowPromptReview => true;
        int IBuildConfiguration.PromptReviewProfit { get; } = 30;
        bool IBuildConfiguration.IsKycScoringEnable { get; } = false;
        string IBuildConfiguration.BranchApiKey { get; } = "";
        bool IBuildConfiguration.IsApplicationVersionConsistencyCheckEnabled { get; } = true;

        string IBuildConfiguration.ShareTermsLink { get; } = @"https://vendor.example/eula/";
        bool IBuildConfiguration.AgreementNeedConfirm { get; } = true;
        /// <summary>
        /// Maintenance mode is on, yet MaintenanceUrl is null whenever its environment variable is
        /// unset, so code that reads both must handle a null URL.
        /// </summary>
        bool IBuildConfiguration.MaintenanceModeEnabled { get; } = true;
        bool IBuildConfiguration.IsBbspEnabled { get; } = false;
        bool IBuildConfiguration.SendFacebookAnalytics { get; } = false;
        bool IBuildConfiguration.IsAbTestingEnabled { get; } = false;
        bool IBuildConfiguration.SendFirebaseAnalytics { get; } = false;
        // Segment analytics is off in this build, like the other analytics backends.
        string IBuildConfiguration.SegmentToken { get; } = "";
        bool IBuildConfiguration.SendPersonalDataToAnalytics { get; } = false;
        bool IBuildConfiguration.SendAnonymousSegmentEvents { get; } = false;
        EmbeddedDepositWithdrawalConfiguration IBuildConfiguration.EmbeddedDepositWithdrawalConfiguration { get; }
        /// <summary>
        /// No initializer and no setter, so this stays false for the life of the instance.
        /// </summary>
        bool IBuildConfiguration.IgnoreTradingAccountAccessRightsForSymbolStatus { get; }

        bool IBuildConfiguration.DisableSignOutButton { get; } = false;
        /// <summary>
        /// Never assigned, so this is always 0.
        /// </summary>
        int IBuildConfiguration.MaxPositionsAndOrdersPerChart { get; }

        bool IBuildConfiguration.IsGoogleAuthEnabled { get; } = true;

        bool IBuildConfiguration.IsFacebookAuthEnabled { get; } = true;

        /// <summary>
        /// A nullable enum with no initializer, so this is always null.
        /// </summary>
        AttributionSystem? IBuildConfiguration.AttributionSystem { get; }

        bool IBuildConfiguration.CustomSolsatoAuthScreen { get; } = false;
        /// <summary>
        /// Empty, which matches CustomSolsatoAuthScreen being false.
        /// </summary>
        string IDroidBuildConfiguration.CustomSolsatoAuthScreenThemeName { get; } = "";

        CrossBrokerType IBuildConfiguration.CrossBrokerType { get; } = CrossBrokerType.CBraltar;

        /// <summary>
        /// Recomputed on each read but always the same literal URL.
        /// </summary>
        string IBuildConfiguration.BrokerSettingsUrl => @"https://plist.platform.example/public_settings_mobile_hub_live.json";

        /// <summary>
        /// Both blotter values are constants: 10 items per request and a remaining-item count of 5.
        /// </summary>
        int IBuildConfiguration.BlotterItemsPerRequest => 10;
        int IBuildConfiguration.BlotterItemsLeftCountToLoadMore => 5;
        /// <summary>
        /// Browser account creation is Disabled for both live and demo accounts.
        /// </summary>
        AccountCreationBrowserBehavior IBuildConfiguration.LiveAccountCreationBrowserBehavior => AccountCreationBrowserBehavior.Disabled;
        AccountCreationBrowserBehavior IBuildConfiguration.DemoAccountCreationBrowserBehavior => AccountCreationBrowserBehavior.Disabled;
        /// <summary>
        /// Web-view sign-in is off, and its start URL and finish substring are both empty to match.
        /// </summary>
        string IBuildConfiguration.WebViewSignInUrl => "";
        string IBuildConfiguration.WebViewSignInFinishUrlSubstring => "";
        bool IBuildConfiguration.IsWebViewSignInEnabled => false;
        bool IBuildConfiguration.ShowTutorial => false;
        /// <summary>
        /// The tutorial is off, and both of its timers are 0.
        /// </summary>
        int IBuildConfiguration.TutorialInitialTimer => 0;
        int IBuildConfiguration.TutorialCommonTimer => 0;

        bool IBuildConfiguration.IsSharedAccessEnabled => true;
        bool IBuildConfiguration.IsSharedWithMeAccountsAreVisible => true;

        /// <summary>
        /// Broker OAuth is off, with empty URL strings and a 0-second timeout.
        /// </summary>
        bool IBuildConfiguration.IsBrokerOAuthEnabled => false;
        string IBuildConfiguration.OAuthSignInFinishUrlSubstring => "";
        string IBuildConfiguration.OAuthSignInInitialUrl => "";
        int IBuildConfiguration.BrokerOAuthTimeoutInSeconds => 0;
        /// <summary>
        /// Automate is off, and both of its URLs are empty.
        /// </summary>
        bool IBuildConfiguration.IsAutomateEnabled { get; } = false;
        string IBuildConfiguration.AutomateBaseUrl { get; } = "";
        string IBuildConfiguration.AutomateSearchUrl { get; } = "";
        bool IBuildConfiguration.IsCryptoInWatchlistDisabled { get; } = false;
        bool IBuildConfiguration.ChatEnabled { get; } = false;
        bool IBuildConfiguration.ShowLeverageRequest => false;
        /// <summary>
        /// Amplitude analytics is off, and its API key is empty.
        /// </summary>
        bool IBuildConfiguration.IsAmplitudeAnalyticsEnabled { get; } = false;
        string IBuildConfiguration.AmplitudeApiKey { get; } = "";
        /// <summary>
        /// A value of 1 whose unit is not stated by the property name.
        /// </summary>
        int IBuildConfiguration.InviteRequestsTimeout { get; } = 1;
        string IBuildConfiguration.PrivacyPolicyLink { get; } = "https://www.vendor.example/privacy-policy.mobile";
        /// <summary>
        /// Contact-developer is off; like every member here, the value cannot change after
        /// construction.
        /// </summary>
        bool IBuildConfiguration.IsContactDeveloperFeatureEnabled { get; } = false;
    }
}
