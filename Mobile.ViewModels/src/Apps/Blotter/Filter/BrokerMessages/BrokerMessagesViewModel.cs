/*
 * Builds the broker-messages filter screen: three rows over the shared filter settings, each
 * covering a message kind and its variant with an image. BrokerMessageTypes lists all six types,
 * so the main filter screen can offer one row for the whole family.
 */
using Common.Domain.Blotter.Events;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages
{
    /// <summary>The blotter filter of the broker's messages, a row per kind of message.</summary>
    [Export(typeof(BrokerMessagesViewModel))]
    [InstancePerDependency]
    public sealed class BrokerMessagesViewModel : NotifyPropertyChangedBase, IBlotterFilterSettingsViewModel
    {
        /// <summary>
        /// Kept in pairs, with each plain type next to its WithImage variant.
        /// </summary>
        public static readonly BlotterItemType[] BrokerMessageTypes =
        {
            BlotterItemType.BrokerMessageNews, BlotterItemType.BrokerMessageNewsWithImage,
            BlotterItemType.BrokerMessageOpenAffectedSymbols, BlotterItemType.BrokerMessageOpenAffectedSymbolsWithImage,
            BlotterItemType.BrokerMessageCreateNewOrder, BlotterItemType.BrokerMessageCreateNewOrderWithImage,
        };

        public BrokerMessagesViewModel(IBlotterFilterSettings settings)
        {
            // Each row passes two types, so unchecking News excludes both the plain message and
            // the one with an image.
            AllItemsGroupViewModel = new BlotterFilterGroupViewModel("Broker messages", new ISimpleCheckBoxTreeItemViewModel[]
            {
                FilterEventsViewModel.CreateTypeItem("News", settings, BlotterItemType.BrokerMessageNews, BlotterItemType.BrokerMessageNewsWithImage),
                FilterEventsViewModel.CreateTypeItem("Affected symbols", settings, BlotterItemType.BrokerMessageOpenAffectedSymbols, BlotterItemType.BrokerMessageOpenAffectedSymbolsWithImage),
                FilterEventsViewModel.CreateTypeItem("Create order", settings, BlotterItemType.BrokerMessageCreateNewOrder, BlotterItemType.BrokerMessageCreateNewOrderWithImage),
            }, settings);
        }

        public string AnalyticScreenId => nameof(BrokerMessagesViewModel);

        public ICheckBoxTreeGroupViewModel AllItemsGroupViewModel { get; }

        /// <summary>
        /// The rows are built in the constructor, so there is nothing to load.
        /// </summary>
        public bool IsLoading => false;
    }
}
