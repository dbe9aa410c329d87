/*
 * Turns a deserialized broker configuration set into broker configurations plus anomaly messages,
 * for the platform chosen by isAndroid. Translate first checks the dictionary as a whole, then
 * hands each value to TranslateSingleBroker. That method reads optional sections through
 * null-conditional access and falls back to defaults. It records anomalies for a missing id or
 * name, a simplified name outside letters, digits and whitespace, and a blotter enabled without a
 * bottom menu. A broker with anomalies is still returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Framework.Extension.Extensions;

namespace Core.BrokerConfiguration
{
    /// <summary>
    /// An implementation of <see cref="IBrokerConfigurationTranslator"/>.
    /// </summary>
    public sealed class BrokerConfigurationTranslator : IBrokerConfigurationTranslator
    {
        /// <summary>
        /// Translates a JSON object model into an array of <see cref="IBrokerConfiguration"/>s.
        /// </summary>
        public (IBrokerConfiguration[] brokerConfigurations, List<string> anomalies) Translate(
            BrokerConfigurationSetJson brokerConfigurationSetJson, bool isAndroid)
        {
            // A missing brokers object yields no configurations and a single anomaly rather than
            // an exception.
            if (brokerConfigurationSetJson.Brokers is null)
            {
                return (System.Array.Empty<IBrokerConfiguration>(), "Brokers are empty".AsList());
            }

            // One null entry rejects the whole set: no broker is translated, not even the valid
            // ones.
            if (brokerConfigurationSetJson.Brokers.Values.Any(b => b == null))
            {
                return (System.Array.Empty<IBrokerConfiguration>(), "Brokers contains null".AsList());
            }

            // Only the dictionary values are used, so the keys never reach the output; ToArray
            // runs each translation once for both lists built below.
            var brokerConfigurationTranslationResults = brokerConfigurationSetJson.Brokers.Values.Select(
                c => TranslateSingleBroker(c, isAndroid)).ToArray();

            // Configurations keep the dictionary's enumeration order, and anomalies from all
            // brokers are flattened into one list whose texts do not name the broker that raised
            // them.
            return (brokerConfigurationTranslationResults.Select(t => t.brokerConfiguration).ToArray(),
                brokerConfigurationTranslationResults.SelectMany(t => t.anomalies).ToList());
        }

        /// <summary>
        /// Translates a JSON object model into a single <see cref="IBrokerConfiguration"/>.
        /// </summary>
        /// <remarks>
        /// This involves anomaly detection, to identify inconsistencies or required parameters that have been omitted.
        /// </remarks>
        private static (IBrokerConfiguration brokerConfiguration, List<string> anomalies) TranslateSingleBroker(
            BrokerConfigurationJson brokerConfigurationJson, bool isAndroid)
        {
            //Preliminaries - detect required-but-missing parameters
            var anomalies = new List<string>();
            // Required fields are checked but never stop translation; each null later becomes an
            // empty string in the built configuration.
            var plantId = brokerConfigurationJson.NetworkInfo?.PlantId;
            if (plantId is null)
            {
                anomalies.Add("NetworkInfo.PlantId is null");
            }

            var name = brokerConfigurationJson.BrokerInfo?.Name;
            if (name is null)
            {
                anomalies.Add("BrokerInfo.Name is null");
            }

            var immutableSimplifiedName = brokerConfigurationJson.BrokerInfo?.ImmutableSimplifiedName;
            if (immutableSimplifiedName is null)
            {
                anomalies.Add("ImmutableSimplifiedName is null");
            }
            // MatchesRegex returns false for null, so a null name adds both this and the previous
            // anomaly, while an empty string adds only this one because the pattern needs at least
            // one character; "Broker 1" passes, "Broker-1" fails.
            if (!MatchesRegex(immutableSimplifiedName, "^[a-zA-Z0-9\\s]+$"))
            {
                anomalies.Add("ImmutableSimplifiedName has invalid chars");
            }

            //Translation
            var isSqaEnabled = brokerConfigurationJson.FeatureSwitchingInfo?.SQAEnabled ?? false;
            // Each flag here defaults to false when its section or value is absent.
            var showAutochartists = brokerConfigurationJson.FeatureSwitchingInfo?.ShowAutochartists ?? false;
            var isSwapFreeEnabled = brokerConfigurationJson.SwapFree?.IsEnabled ?? false;
            var isFixApiAvailable = brokerConfigurationJson.FixApi?.Available ?? false;
            var chatEnabled = brokerConfigurationJson.FeatureSwitchingInfo?.ChatEnabled ?? false;
            var isNotEnoughBalanceRedirectEnabled =
                brokerConfigurationJson.Mobile?.IsNotEnoughBalanceRedirectEnabled ?? false;
            var isCopyEnabled = brokerConfigurationJson.Mobile?.IsCopyEnabled ?? false;
            var hideCopyHelpMessageButton = brokerConfigurationJson.Mobile?.HideCopyHelpMessageButton ?? false;
            // isAndroid selects the MobileAndroid or the MobileTouch section, and the other
            // section is ignored even when only it is present.
            var isBottomMenuEnabled = isAndroid ? brokerConfigurationJson.MobileAndroid?.IsBottomMenuEnabled ?? false : brokerConfigurationJson.MobileTouch?.IsBottomMenuEnabled ?? false;
            var showRefer = brokerConfigurationJson.Mobile?.ShowRefer ?? false;
            var showLeverageRequest = brokerConfigurationJson.Mobile?.ShowLeverageRequest ?? false;
            var showMarketSentiments = brokerConfigurationJson.Mobile?.ShowMarketSentiments ?? false;
            var showTradingCentral = brokerConfigurationJson.Mobile?.ShowTradingCentral ?? false;
            var isDepositAppEnabled = isAndroid
                ? brokerConfigurationJson.MobileAndroid?.IsDepositAppEnabled ?? false
                : brokerConfigurationJson.MobileTouch?.IsDepositAppEnabled ?? false;
            var isFundsManagementEnabled = brokerConfigurationJson.FundsManagement?.IsEnabled ?? false;
            var isBlotterEnabled = isAndroid
                ? brokerConfigurationJson.MobileAndroid?.IsBlotterEnabled ?? false
                : brokerConfigurationJson.MobileTouch?.IsBlotterEnabled ?? false;
            // Unlike the other flags, this one defaults to true when the Mobile section or the
            // value is missing.
            var isCopyHelpButtonEnabled = brokerConfigurationJson.Mobile?.IsCopyHelpButtonEnabled ?? true;

            //Anomaly detection for optional parameters
            if (isBlotterEnabled && !isBottomMenuEnabled)
            {
                // The anomaly is only reported; both flags are kept as read, so blotter true with
                // bottom menu false is still built that way.
                anomalies.Add("IsBlotterEnabled cannot be 'yes' if IsBottomMenuEnabled is 'no'");
            }

            var crossBrokerGroupName = brokerConfigurationJson.CrossBroker?.CrossBrokerGroupName ?? string.Empty;
            var accountCreationUrl = brokerConfigurationJson.CrossBroker?.AccountCreationUrl ?? string.Empty;

            // Arguments go by position into the 29-parameter constructor, where adjacent bools
            // could be swapped without a compile error. The proxy list URL has no fallback and can
            // stay null, while the other strings become empty when absent and a missing sorting
            // number becomes 0.
            return (new BrokerConfiguration(
                    plantId ?? string.Empty,
                    name ?? string.Empty,
                    immutableSimplifiedName ?? string.Empty,
                    isSqaEnabled,
                    showAutochartists,
                    isSwapFreeEnabled,
                    isFixApiAvailable,
                    chatEnabled,
                    isNotEnoughBalanceRedirectEnabled,
                    isCopyEnabled,
                    hideCopyHelpMessageButton,
                    isBottomMenuEnabled,
                    showRefer,
                    showLeverageRequest,
                    showMarketSentiments,
                    showTradingCentral,
                    isDepositAppEnabled,
                    isFundsManagementEnabled,
                    isBlotterEnabled,
                    crossBrokerGroupName,
                    brokerConfigurationJson.NetworkInfo?.ProxyListUrl,
                    brokerConfigurationJson.CrossBroker?.IsExcludedFromBigCrossBroker ?? false,
                    brokerConfigurationJson.CrossBroker?.IsAccountCreationEnabled ?? false,
                    brokerConfigurationJson.CrossBroker?.IsFeaturedBroker ?? false,
                    accountCreationUrl,
                    brokerConfigurationJson.CrossBroker?.SortingNumber ?? 0,
                    brokerConfigurationJson.CrossBroker?.IsSuspended ?? false,
                    brokerConfigurationJson.BrokerInfo?.WebSite ?? string.Empty,
                    isCopyHelpButtonEnabled
                    ),
                anomalies);
        }

        /// <summary>
        /// Returns true only for a non-null value that matches; a new Regex is built on each call.
        /// </summary>
        private static bool MatchesRegex(string value, string pattern)
        {
            var regex = new Regex(pattern);
            if (!(value is not null && regex.IsMatch(value)))
            {
                return false;
            }
            return true;
        }
    }
}
