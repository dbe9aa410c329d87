/*
 * Read-only build and broker settings: version strings, network ports and timeouts, analytics
 * switches and keys, sign-in options, feature toggles, web URLs and list paging sizes. Every
 * member is a getter and no change event is declared, so a consumer that caches a value learns of
 * no update through this contract. It extends IShowDevelopmentFeatures, and the platform-specific
 * configurations in this folder derive from it.
 */
using System;
using Core.BrokerConfiguration;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Domain.Application.Configuration
{
	public interface IBuildConfiguration : IShowDevelopmentFeatures
	{
		string Version { get; }

		string RevisionNumber { get; }

		string ProductName { get; }

		string OriginalImmutableSimplifiedName { get; }

		string OriginalBrokerName { get; }

		bool IsLocalBuild { get; }

		string CBraltarUrl { get; }

		string CBraltarTroubleshootingUrl { get; }

		int MemoryLogMaxMessages { get; }

		int ServerWebSocketPort { get; }

		/// <summary>
		/// Timeouts are whole seconds as int, so building a TimeSpan needs a conversion; for
		/// example, 30 becomes TimeSpan.FromSeconds(30).
		/// </summary>
		int SocketConnectTimeoutInSeconds { get; }

		int SslStreamAuthenticateTimeoutInSeconds { get; }

		string MiriNexIdName { get; }

		string SegmentToken { get; }

		bool SendPersonalDataToAnalytics { get; }

		bool SendAnonymousSegmentEvents { get; }

		bool ShowTutorial { get; }

		int TutorialInitialTimer { get; }

		int TutorialCommonTimer { get; }

		IPartnerInfo PartnerInfo { get; }

		bool IgnoreTradingAccountAccessRightsForSymbolStatus { get; }

		/// <summary>
		/// A second version string next to Version; they are separate getters, so nothing here
		/// keeps them in step.
		/// </summary>
		string TwoComponentVersion { get; }

		bool IsGoogleAuthEnabled { get; }

		bool IsFacebookAuthEnabled { get; }

		string AppsFlyerKey { get; }

		string GATrackId { get; }

		string AppCenterSecretKey { get; }

		string DeeplinkHost { get; }

		string ApplicationId { get; }

		string MarketUrl { get; }

		string CTraderWebUrl { get; }

		bool IsApplicationVersionConsistencyCheckEnabled { get; }

		bool IsKycScoringEnable { get; }

		bool IsAreaChartSelectedByDefault { get; }

		string ShareTermsLink { get; }

		/// <summary>
		/// Nullable enum: null means no attribution system is set, which differs from every enum
		/// member.
		/// </summary>
		AttributionSystem? AttributionSystem { get; }

		bool AgreementNeedConfirm { get; }

		bool MaintenanceModeEnabled { get; }

		bool IsBbspEnabled { get; }

		bool SendFacebookAnalytics { get; }

		bool SendFirebaseAnalytics { get; }

		bool DisableSignOutButton { get; }

		int MaxPositionsAndOrdersPerChart { get; }

		bool ShowPromptReview { get; }

		int PromptReviewProfit { get; }

		EmbeddedDepositWithdrawalConfiguration EmbeddedDepositWithdrawalConfiguration { get; }

		string MaintenanceUrl { get; }

		string BranchApiKey { get; }

		bool IsAbTestingEnabled { get; }

		string CustomLinkScheme { get; }

		/// <summary>
		/// The flag and ElronexBrokerInfo are separate members, so the type does not stop the info
		/// from being read when the flag is false.
		/// </summary>
		bool IsElronexBroker { get; }

		Elronex.IElronexBrokerInfo ElronexBrokerInfo { get; }

		string SSOUrl { get; }

		int CIdWebSocketPort { get; }

		CrossBrokerType CrossBrokerType { get; }

		string BrokerSettingsUrl { get; }

		/// <summary>
		/// Paging sizes for the blotter as plain ints; this contract sets no range for them.
		/// </summary>
		int BlotterItemsPerRequest { get; }

		int BlotterItemsLeftCountToLoadMore { get; }

		bool CustomSolsatoAuthScreen { get; }

		/// <summary>
		/// Nullable count: null means unset, which is distinct from zero.
		/// </summary>
		int? NewBpaProxyCount { get; }

		string NewBpaProxyListUrl { get; }

		string NewBpaConnectionsTestUrl { get; }

		bool IsSharedAccessEnabled { get; }

		bool IsSharedWithMeAccountsAreVisible { get; }

		string WebViewSignInUrl { get; }

		string WebViewSignInFinishUrlSubstring { get; }

		bool IsWebViewSignInEnabled { get; }

		bool IsBrokerOAuthEnabled { get; }

		string OAuthSignInFinishUrlSubstring { get; }

		string OAuthSignInInitialUrl { get; }

		/// <summary>
		/// Whole seconds, like the socket timeouts above.
		/// </summary>
		int BrokerOAuthTimeoutInSeconds { get; }

		AccountCreationBrowserBehavior LiveAccountCreationBrowserBehavior { get; }

		AccountCreationBrowserBehavior DemoAccountCreationBrowserBehavior { get; }

		bool IsAutomateEnabled { get; }

		string AutomateBaseUrl { get; }

		string AutomateSearchUrl { get; }

		bool IsCryptoInWatchlistDisabled { get; }

		bool ChatEnabled { get; }

		bool ShowLeverageRequest { get; }

		bool IsAmplitudeAnalyticsEnabled { get; }

		string AmplitudeApiKey { get; }

		int InviteRequestsTimeout { get; }

		string PrivacyPolicyLink { get; }

		bool IsContactDeveloperFeatureEnabled { get; }
	}
}
