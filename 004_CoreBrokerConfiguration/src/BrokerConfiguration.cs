using System;

namespace Core.BrokerConfiguration
{
    /// <summary>
    /// Instances of this class represent broker configurations.
    /// </summary>
    public sealed record BrokerConfiguration : IBrokerConfiguration
    {
        /// <summary>
        /// The Plant ID (ex: 'virtual') of this broker.
        /// </summary>
        public string PlantId { get; }

        /// <summary>
        /// The name of this broker.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The 'simplified' name of this broker.
        /// This name is typically used in places where only alphanumeric characters and spaces are allowed.
        /// (for example in the 'Control Panel', in broker-to-broker fund transfers, etc.).
        /// In future, this name should not be changed.
        /// </summary>
        public string ImmutableSimplifiedName { get; }

        /// <summary>
        /// Denotes whether StopQuote-Alert (SQA) is enabled for clients of this broker.
        /// </summary>
        public bool IsSqaEnabled { get; }

        /// <summary>
        /// Denotes whether the Autochartists tab should be visible.
        /// </summary>
        public bool ShowAutochartists { get; }

        /// <summary>
        /// Denotes whether swap-free trading is available.
        /// </summary>
        public bool IsSwapFreeEnabled { get; }

        /// <summary>
        /// Denotes whether trading via the FIX API is enabled.
        ///
        /// Unless you must use this value, use instead the <see cref="SolsatoBroker"/> property.
        /// </summary>
        public bool IsFixApiAvailable { get; }

        /// <summary>
        /// Denotes whether this broker is hosted by Solsato.
        /// (This means that trades created via other brokers cannot be copied to or from this broker).
        /// </summary>
        [Obsolete]
        public bool SolsatoBroker => ImmutableSimplifiedName is "solsato" or "fondexuat";

        /// <summary>
        /// Filled from FeatureSwitchingInfo.ChatEnabled and false when that section or value is
        /// absent.
        /// </summary>
        public bool ChatEnabled { get; }

        /// <summary>
        /// Denotes whether 'you don't have enough balance' notifications should redirect to the 'Deposit Funds' tab.
        /// </summary>
        public bool IsNotEnoughBalanceRedirectEnabled { get; }

        /// <summary>
        /// Denotes whether the 'Copy' button appears in the app.
        /// </summary>
        public bool IsCopyEnabled { get; }

        /// <summary>
        /// Denotes whether the 'Copy help message' button is hidden in the app.
        /// </summary>
        public bool HideCopyHelpMessageButton { get; }

        /// <summary>
        /// Denotes whether the bottom menu should be visible.
        /// </summary>
        public bool IsBottomMenuEnabled { get; }

        /// <summary>
        /// Denotes whether the 'Refer' button appears in the app.
        /// </summary>
        public bool ShowRefer { get; }

        /// <summary>
        /// Denotes whether the 'Buy leverage' button appears in the app.
        /// </summary>
        public bool ShowLeverageRequest { get; }

        /// <summary>
        /// Denotes whether the 'Market sentiments' button appears in the app.
        /// </summary>
        public bool ShowMarketSentiments { get; }

        /// <summary>
        /// Denotes whether the 'Trading Central' button appears in the app.
        /// </summary>
        public bool ShowTradingCentral { get; }

        /// <summary>
        /// Denotes whether users can manage funds via the mobile app.
        /// </summary>
        public bool IsDepositAppEnabled { get; }

        /// <summary>
        /// Filled from the FundsManagement section rather than the platform-specific Mobile
        /// sections, so it is the same on Android and touch. False when absent.
        /// </summary>
        public bool IsFundsManagementEnabled { get; }

        /// <summary>
        /// Denotes whether the trade details can be opened from the popup.
        /// </summary>
        public bool IsBlotterEnabled { get; }

        /// <summary>
        /// Never null when built by the translator: a missing CrossBroker section or group name
        /// becomes an empty string.
        /// </summary>
        public string CrossBrokerGroupName { get; }

        /// <summary>
        /// The URL for the file containing the list of proxies for the broker.
        /// </summary>
        public string ProxyListUrl { get; }

        /// <summary>
        /// Denotes whether this broker is to be excluded from cross-broker links, such as cross-broker trading, and cross-broker page views and HMAC calls.
        /// Use this option with caution, as it creates a logout/relogin loop if the broker is granted AL access within its entity group in CMS.
        /// </summary>
        public bool IsExcludedFromBigCrossBroker { get; }

        /// <summary>
        /// Denotes whether the 'account creation' flow is available for this broker.
        /// </summary>
        public bool IsAccountCreationEnabled { get; }

        /// <summary>
        /// Denotes whether users should see 'new landing' mode in the Cross-Broker Login screen.
        /// </summary>
        public bool IsFeaturedBroker { get; }

        /// <summary>
        /// The URL to the 'account creation step 1' page, used when <see cref="IsAccountCreationEnabled"/> is 'true'.
        /// </summary>
        public string AccountCreationUrl { get; }

        /// <summary>
        /// The number used to determine the sorting order in the Cross-Broker Login and the Change Broker screen.
        /// </summary>
        public int SortingNumber { get; }

        /// <summary>
        /// Denotes whether the 'agf suspend mode' is enabled for this broker.
        /// (This means that users should be directed to '/agfsuspend.epl' in the relevant domain).
        /// </summary>
        public bool IsSuspended { get; }

        /// <summary>
        /// The main website for the broker.
        /// </summary>
        public string WebSite { get; }

        /// <summary>
        /// Unlike every other switch here, this one defaults to true when the Mobile section or its
        /// value is missing.
        /// </summary>
        public bool IsCopyHelpButtonEnabled { get; }

        /// <summary>
        /// Parameters are positional and many adjacent ones are bools, so swapping two of them
        /// still compiles and silently moves a switch. Callers must keep this exact order. Nothing
        /// is validated here, and null strings are stored as given.
        /// </summary>
        public BrokerConfiguration(
            string plantId,
            string name,
            string immutableSimplifiedName,
            bool isSqaEnabled,
            bool showAutochartists,
            bool isSwapFreeEnabled,
            bool isFixApiAvailable,
            bool chatEnabled,
            bool isNotEnoughBalanceRedirectEnabled,
            bool isCopyEnabled,
            bool hideCopyHelpMessageButton,
            bool isBottomMenuEnabled,
            bool showRefer,
            bool showLeverageRequest,
            bool showMarketSentiments,
            bool showTradingCentral,
            bool isDepositAppEnabled,
            bool isFundsManagementEnabled,
            bool isBlotterEnabled,
            string crossBrokerGroupName,
            string proxyListUrl,
            bool isExcludedFromBigCrossBroker,
            bool isAccountCreationEnabled,
            bool isFeaturedBroker,
            string accountCreationUrl,
            int sortingNumber,
            bool isSuspended,
            string webSite,
            bool isCopyHelpButtonEnabled)
        {
            PlantId = plantId;
            Name = name;
            // SolsatoBroker is derived from this value with an exact, case-sensitive comparison,
            // so "Solsato" or a trailing space does not count as hosted.
            ImmutableSimplifiedName = immutableSimplifiedName;
            IsSqaEnabled = isSqaEnabled;
            ShowAutochartists = showAutochartists;
            IsSwapFreeEnabled = isSwapFreeEnabled;
            IsFixApiAvailable = isFixApiAvailable;
            ChatEnabled = chatEnabled;
            IsNotEnoughBalanceRedirectEnabled = isNotEnoughBalanceRedirectEnabled;
            IsCopyEnabled = isCopyEnabled;
            HideCopyHelpMessageButton = hideCopyHelpMessageButton;
            IsBottomMenuEnabled = isBottomMenuEnabled;
            ShowRefer = showRefer;
            ShowLeverageRequest = showLeverageRequest;
            ShowMarketSentiments = showMarketSentiments;
            ShowTradingCentral = showTradingCentral;
            IsDepositAppEnabled = isDepositAppEnabled;
            IsFundsManagementEnabled = isFundsManagementEnabled;
            IsBlotterEnabled = isBlotterEnabled;
            CrossBrokerGroupName = crossBrokerGroupName;
            // Can be null: the translator passes NetworkInfo.ProxyListUrl through with no
            // empty-string fallback, unlike the other strings.
            ProxyListUrl = proxyListUrl;
            IsExcludedFromBigCrossBroker = isExcludedFromBigCrossBroker;
            IsAccountCreationEnabled = isAccountCreationEnabled;
            IsFeaturedBroker = isFeaturedBroker;
            AccountCreationUrl = accountCreationUrl;
            // 0 when the CrossBroker section or value is missing, so such brokers sort alongside
            // any broker configured with 0.
            SortingNumber = sortingNumber;
            IsSuspended = isSuspended;
            WebSite = webSite;
            IsCopyHelpButtonEnabled = isCopyHelpButtonEnabled;
        }

        /// <summary>
        /// The form the precompiled broker table (011 DroidPrecompiledBrokerConfigurationSetProvider) calls: a later
        /// layout with 32 values. Its strings, int and the bools between them stand where the 29-value form has them;
        /// the two flags missing from its first bool run come after the web site, followed by two bools and an int that
        /// no member holds, and the copy help button flag stays last.
        /// </summary>
        public BrokerConfiguration(string plantId, string name, string immutableSimplifiedName, bool isSqaEnabled, bool showAutochartists,
            bool isSwapFreeEnabled, bool isFixApiAvailable, bool chatEnabled, bool isNotEnoughBalanceRedirectEnabled, bool isCopyEnabled,
            bool hideCopyHelpMessageButton, bool isBottomMenuEnabled, bool showRefer, bool showLeverageRequest, bool showMarketSentiments,
            bool showTradingCentral, bool isDepositAppEnabled, string crossBrokerGroupName, string proxyListUrl, bool isExcludedFromBigCrossBroker,
            bool isAccountCreationEnabled, bool isFeaturedBroker, string accountCreationUrl, int sortingNumber, bool isSuspended, string webSite,
            bool isFundsManagementEnabled, bool isBlotterEnabled, bool unheldFlag1, bool unheldFlag2, int unheldNumber, bool isCopyHelpButtonEnabled)
            : this(plantId, name, immutableSimplifiedName, isSqaEnabled, showAutochartists, isSwapFreeEnabled, isFixApiAvailable, chatEnabled,
                isNotEnoughBalanceRedirectEnabled, isCopyEnabled, hideCopyHelpMessageButton, isBottomMenuEnabled, showRefer, showLeverageRequest,
                showMarketSentiments, showTradingCentral, isDepositAppEnabled, isFundsManagementEnabled, isBlotterEnabled, crossBrokerGroupName,
                proxyListUrl, isExcludedFromBigCrossBroker, isAccountCreationEnabled, isFeaturedBroker, accountCreationUrl, sortingNumber,
                isSuspended, webSite, isCopyHelpButtonEnabled)
        {
        }
    }
}
