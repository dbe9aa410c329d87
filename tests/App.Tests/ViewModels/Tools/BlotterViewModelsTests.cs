/*
 * Tests the blotter list, its event-type filter and history paging. CreateBlotter builds a
 * repository whose Items is a live collection of items of the given types, with HasUpdates true
 * and HasMoreHistory set by the test. CreateFilter builds the filter over the same
 * BlotterFilterSettings object. That shared settings object is what links the two: the filter
 * writes exclusions into it, and the blotter narrows its shown Items from it. Counted repository
 * calls show when older history or updates were requested.
 */
using System.Linq;
using App.Tests.Domain.Trading;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Container;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Xunit;

namespace App.Tests.ViewModels.Tools
{
    public class BlotterViewModelsTests
    {
        /// <summary>
        /// An item that carries only its type, which is all the filter and the paging logic read.
        /// </summary>
        private static IBlotterItem Item(BlotterItemType type) => Fake.Of<IBlotterItem>(("ItemType", type));

        private static (BlotterAppViewModel Blotter, IBlotterItemRepository Repository, RepositoryItemsCollection<IBlotterItem> Items) CreateBlotter(
            IBlotterFilterSettings settings, bool hasMoreHistory = true, params BlotterItemType[] types)
        {
            var items = new RepositoryItemsCollection<IBlotterItem>(types.Select(Item));
            var repository = Fake.Of<IBlotterItemRepository>(("Items", items),
                ("HasUpdates", Fake.Of<IValueSource<bool>>(("Value", true))),
                ("HasMoreHistory", Fake.Of<IValueSource<bool>>(("Value", hasMoreHistory))));
            return (new BlotterAppViewModel(repository, settings, new BlotterItemViewModelFactory(null), TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()), repository, items);
        }

        /// <summary>
        /// Only the broker messages factory returns a real view model, built over the same settings
        /// so its changes reach the shared exclusions; the two symbol alias factories are created
        /// without configured answers.
        /// </summary>
        private static FilterEventsViewModel CreateFilter(IBlotterFilterSettings settings, RecordingServices services)
            => new FilterEventsViewModel(settings, services, Fake.Of<IFactory<AutochartistSymbolAliasesViewModel>>(),
                Fake.Of<IFactory<TradingCentralSymbolAliasesViewModel>>(),
                Fake.Of<IFactory<BrokerMessagesViewModel>>(("Create", new BrokerMessagesViewModel(settings))));

        [Fact]
        public void Unchecking_an_event_type_in_the_filter_takes_its_events_out_of_the_blotter_and_checking_it_brings_them_back()
        {
            var settings = new BlotterFilterSettings();
            // Two deposits and one closed position, so removing deposits must take out two items
            // at once.
            var (blotter, _, _) = CreateBlotter(settings, true, BlotterItemType.Deposit, BlotterItemType.PositionClosed, BlotterItemType.Deposit);
            var filter = CreateFilter(settings, new RecordingServices());
            var deposit = filter.Groups.OfType<BlotterFilterGroupViewModel>().SelectMany(group => group.Items)
                                .OfType<ISimpleCheckBoxTreeItemViewModel>().Single(item => item.Title == "Deposit");

            // Unchecking Deposit excludes both deposits and leaves only PositionClosed; checking
            // it again restores all three items.
            deposit.ToggleIsCheckedCommand.Execute();

            Assert.Equal(new[] { BlotterItemType.PositionClosed }, blotter.Items.Select(item => item.ItemType));
            Assert.False(deposit.IsChecked);
            deposit.IsChecked = true;
            Assert.Equal(3, blotter.Items.Count);
        }

        [Fact]
        public void A_group_is_undecided_while_only_some_rows_are_checked_and_its_toggle_then_checks_them_all()
        {
            var settings = new BlotterFilterSettings();
            var filter = CreateFilter(settings, new RecordingServices());
            var trading = filter.Groups.OfType<BlotterFilterGroupViewModel>().Single(group => group.Title == "Trading");
            // With nothing excluded, the group reads true.
            Assert.True(trading.IsChecked);

            // Excluding one trading type leaves the group mixed, which it reports as null.
            settings.SetExcluded(new[] { BlotterItemType.OrderRejected }, true);
            Assert.Null(trading.IsChecked);

            // Toggling from the mixed state checks every row and clears the exclusions; toggling
            // again unchecks them all and excludes the group's five types.
            trading.ToggleIsCheckedCommand.Execute();
            Assert.True(trading.IsChecked);
            Assert.Empty(settings.ExcludedTypes);

            trading.ToggleIsCheckedCommand.Execute();
            Assert.False(trading.IsChecked);
            Assert.Equal(5, settings.ExcludedTypes.Count);
        }

        [Fact]
        public void The_broker_messages_row_opens_its_settings_and_they_leave_out_both_kinds_of_a_message()
        {
            var settings = new BlotterFilterSettings();
            var services = new RecordingServices();
            var row = CreateFilter(settings, services).Groups.OfType<ICheckBoxTreeGroupWithSettingsViewModel>().Single(group => group.Title == "Broker messages");

            row.OpenSettingsCommand.Execute();
            var brokerMessages = Assert.IsType<BrokerMessagesViewModel>(Assert.Single(services.Navigated));
            // The first broker message row covers two item types, so unchecking it excludes both
            // News and NewsWithImage.
            var news = (ISimpleCheckBoxTreeItemViewModel)brokerMessages.AllItemsGroupViewModel.Items.First();
            news.IsChecked = false;

            Assert.True(settings.IsExcluded(BlotterItemType.BrokerMessageNews) && settings.IsExcluded(BlotterItemType.BrokerMessageNewsWithImage));
            // The row stays checked even with some message kinds excluded; unchecking it hides its
            // settings and disables the command that opens them.
            Assert.True(row.IsChecked);
            row.ToggleIsCheckedCommand.Execute();
            Assert.False(row.SettingsVisible);
            Assert.False(row.OpenSettingsCommand.CanExecute());
        }

        [Fact]
        public void Reaching_the_last_event_asks_for_older_history_only_while_there_is_more_and_nothing_loads()
        {
            var (blotter, repository, _) = CreateBlotter(new BlotterFilterSettings(), true, BlotterItemType.Deposit, BlotterItemType.Withdrawal);
            int Requests() => Fake.Get(repository).Calls.Count(call => call.Name == "RequestMoreHistory");

            // Index 0 is not the last of two items, so nothing is requested; index 1 is the last,
            // so one request is made.
            blotter.LastShownItemIndex = 0;
            Assert.Equal(0, Requests());
            blotter.LastShownItemIndex = 1;
            Assert.Equal(1, Requests());

            // While the repository reports IsLoading, reaching the end again adds no request.
            Fake.Get(repository).Answers["IsLoading"] = _ => true;
            blotter.LastShownItemIndex = 0;
            blotter.LastShownItemIndex = 1;
            Assert.Equal(1, Requests());

            // With HasMoreHistory false, even the last of one item requests nothing.
            var (noMore, noMoreRepository, _) = CreateBlotter(new BlotterFilterSettings(), false, BlotterItemType.Deposit);
            noMore.LastShownItemIndex = 0;
            Assert.DoesNotContain(Fake.Get(noMoreRepository).Calls, call => call.Name == "RequestMoreHistory");
        }

        [Fact]
        public void The_no_events_text_shows_once_loading_ends_without_events_and_new_events_are_asked_for_on_refresh()
        {
            var (blotter, repository, items) = CreateBlotter(new BlotterFilterSettings(), true);
            // With no items the text shows as soon as the blotter is built.
            Assert.True(blotter.IsNoEventsFoundTextVisible);

            blotter.ShowNewEventsCommand.Execute();
            Assert.Contains(Fake.Get(repository).Calls, call => call.Name == "RequestUpdates");

            // Adding to the live collection hides the text; the new events flag mirrors
            // HasUpdates, which is true here.
            items.Add(Item(BlotterItemType.Deposit));
            Assert.False(blotter.IsNoEventsFoundTextVisible);
            Assert.True(blotter.HasNewEventsViewModel.Value);
        }
    }
}
