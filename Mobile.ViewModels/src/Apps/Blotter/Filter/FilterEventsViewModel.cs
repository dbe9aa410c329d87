/*
 * Builds the main blotter filter screen from a fixed table of event-type families. Each family
 * becomes a group of rows, one per type, titled from the enum name. The Autochartist, Trading
 * Central and broker-message feeds become single rows with a settings link, which opens a new
 * screen from its factory. Every row reads and writes the shared IBlotterFilterSettings, so the
 * sub-screens and this one show the same state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Domain.Blotter.Events;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// The blotter's filter of event types: a group per family of events, a row per type; the signal
    /// feeds and the broker messages are single rows whose settings open on their own screens.
    /// </summary>
    [Export(typeof(FilterEventsViewModel))]
    [InstancePerDependency]
    public sealed class FilterEventsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        /// <summary>
        /// Each entry gives a group title and its types in row order; the FinancialNews and
        /// CryptoNews rows also cover their image variants through WithImageVariant.
        /// </summary>
        private static readonly (string Title, BlotterItemType[] Types)[] TypeGroups =
        {
            ("Trading", new[] { BlotterItemType.MarketOrderFilled, BlotterItemType.PendingOrderFilled, BlotterItemType.OrderRejected, BlotterItemType.PositionModified, BlotterItemType.PositionClosed }),
            ("Account", new[] { BlotterItemType.Deposit, BlotterItemType.Withdrawal, BlotterItemType.AccountCreated, BlotterItemType.CtidLogin }),
            ("Copy", new[]
            {
                BlotterItemType.CopyStrategyProviderCreated, BlotterItemType.CopyStrategyProviderChanged, BlotterItemType.CopyStrategyProviderStarted,
                BlotterItemType.CopyStrategyProviderStopped, BlotterItemType.CopyStrategyProviderRemoved, BlotterItemType.CopyReceivedCommissions,
                BlotterItemType.CopyPaidCommissions, BlotterItemType.CopyFollowerCreatedCopying, BlotterItemType.CopyFollowerStartedCopying,
                BlotterItemType.CopyFollowerStoppedCopying, BlotterItemType.CopyFollowerAddedFunds, BlotterItemType.CopyFollowerWithdrewFunds,
                BlotterItemType.CopyFollowingCreated, BlotterItemType.CopyFollowingStarted, BlotterItemType.CopyFollowingStopped,
                BlotterItemType.CopyFollowingStrategyProviderResumed, BlotterItemType.CopyFollowingStrategyProviderStopped, BlotterItemType.CopyFollowingStrategyProviderRemoved,
            }),
            ("News", new[] { BlotterItemType.FinancialNews, BlotterItemType.CryptoNews, BlotterItemType.EconomicCalendar }),
        };

        public FilterEventsViewModel(IBlotterFilterSettings settings, INavigationService navigationService,
            IFactory<AutochartistSymbolAliasesViewModel> autochartistAliasesFactory,
            IFactory<TradingCentralSymbolAliasesViewModel> tradingCentralAliasesFactory,
            IFactory<BrokerMessagesViewModel> brokerMessagesFactory)
        {
            var groups = new List<object>();
            groups.AddRange(TypeGroups.Select(group => new BlotterFilterGroupViewModel(group.Title,
                group.Types.Select(type => CreateTypeItem(FormatTitle(type), settings, WithImageVariant(type))).ToList(), settings)));
            // The row toggles the feed's type, and the linked screen is created anew on each tap.
            groups.Add(new BlotterFilterGroupWithSettingsViewModel(CreateTypeItem(MobileStrings.SourceAutochartist, settings, BlotterItemType.Autochartist),
                () => navigationService.Navigate(autochartistAliasesFactory.Create())));
            groups.Add(new BlotterFilterGroupWithSettingsViewModel(CreateTypeItem(MobileStrings.TradingCentral, settings, BlotterItemType.Target),
                () => navigationService.Navigate(tradingCentralAliasesFactory.Create())));
            // This row covers all six broker-message types: it stays checked while any of them is
            // shown, and unchecking it excludes all six.
            groups.Add(new BlotterFilterGroupWithSettingsViewModel(CreateTypeItem("Broker messages", settings, BrokerMessagesViewModel.BrokerMessageTypes),
                () => navigationService.Navigate(brokerMessagesFactory.Create())));
            // Groups holds the four type groups, followed by the three feed rows.
            Groups = groups;
        }

        public string AnalyticScreenId => nameof(FilterEventsViewModel);

        public IReadOnlyList<object> Groups { get; }

        public bool IsLoading => false;

        /// <summary>A row for event types that are shown or left out together: checked while any of them is shown.</summary>
        internal static BlotterFilterItemViewModel CreateTypeItem(string title, IBlotterFilterSettings settings, params BlotterItemType[] types)
            => new BlotterFilterItemViewModel(title, () => types.Any(type => !settings.IsExcluded(type)), isChecked => settings.SetExcluded(types, !isChecked), settings);

        /// <summary>"MarketOrderFilled" becomes "Market order filled".</summary>
        internal static string FormatTitle(BlotterItemType type)
        {
            // The lookbehind puts a space before each capital that follows a lowercase letter;
            // then everything is lowered and the first letter raised, so CtidLogin gives "Ctid
            // login".
            var words = Regex.Replace(type.ToString(), "(?<=[a-z])([A-Z])", " $1").ToLowerInvariant();
            return char.ToUpperInvariant(words[0]) + words.Substring(1);
        }

        /// <summary>A news type and its variant with an image are one row.</summary>
        private static BlotterItemType[] WithImageVariant(BlotterItemType type)
            => type == BlotterItemType.FinancialNews ? new[] { type, BlotterItemType.FinancialNewsWithImage }
               : type == BlotterItemType.CryptoNews ? new[] { type, BlotterItemType.CryptoNewsWithImage }
               : new[] { type };
    }
}
