/*
 * Loads a symbol's economic calendar into the news timeline through a fake repository and a fake
 * time service. It then checks the grouping by day, the scroll target, the result text and the
 * opening of a chosen event. Loading exposes the load as a task, so each test awaits it before
 * reading any items.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Services.Navigation;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class NewsTests
    {
        /// <summary>
        /// Every event reports its unit as a percent sign, which the result text appends.
        /// </summary>
        private static IEconomicEventInfo Event(string name, DateTime utc, decimal? actual = null) =>
            Fake.Of<IEconomicEventInfo>(("Name", name), ("UtcDateTime", utc), ("ActualResult", actual), ("Unit", "%"));

        [Fact]
        public async Task The_timeline_groups_the_symbols_events_by_day_scrolls_to_the_next_and_opens_a_picked_one()
        {
            var now = new DateTime(2026, 12, 14, 12, 0, 0, DateTimeKind.Utc);
            var news = new[]
            {
                Event("CPI", now.AddDays(1), null), Event("GDP", now.AddHours(-3), 0.4m), Event("PMI", now.AddHours(2)),
            };
            var repository = Fake.Of<IEconomicCalendarRepository>(("GetAsync", Task.FromResult(new LoadingEconomicCalendarResult(true, news))));
            var time = Fake.Of<IUserTimeService>(("ServerUtcNow", (DateTime?)now));
            // User time is the same as UTC here, so events are grouped by UTC day.
            Fake.Get(time).Answers["UtcToUserTime"] = a => (DateTime)a[0];
            var navigation = Fake.Of<INavigationService>();
            var symbol = Fake.Of<ISymbol>(("BaseAsset", Fake.Of<IAsset>(("Name", "EUR"))), ("QuoteAsset", Fake.Of<IAsset>(("Name", "USD"))));

            var timeline = new NewsTimelineViewModel(symbol, repository, time, navigation);
            await timeline.Loading;

            // The repository is asked for the names of the symbol's base asset and quote asset.
            var request = LastCall(repository, "GetAsync");
            Assert.Equal("EUR", request[0]);
            Assert.Equal("USD", request[1]);
            // Today holds GDP, three hours ago, and PMI, two hours ahead, in time order under one
            // header. CPI, due tomorrow, sits under a second header. Index 2 is PMI, the first
            // event not yet past.
            Assert.Equal(new[] { "header", "GDP", "PMI", "header", "CPI" },
                timeline.Items.Select(i => i is INewsInfoViewModel n ? n.Name : "header"));
            Assert.Equal(2, timeline.IndexToScroll.Value);
            Assert.False(timeline.ShowNoEvents);
            // A result that is present is joined with its unit; a missing result shows a dash.
            Assert.Equal("0.4%", ((INewsInfoViewModel)timeline.Items[1]).ActualResultString);
            Assert.Equal("-", ((INewsInfoViewModel)timeline.Items[2]).ActualResultString);

            // Index 4 is CPI, and choosing it navigates to its details, which are already loaded.
            timeline.SelectedEventIndex = 4;
            var details = (NewsDetailsViewModel)LastCall(navigation, "Navigate")[0];
            Assert.Equal("CPI", details.NewsInfoViewModel.Name);
            Assert.False(details.IsLoading);
        }

        [Fact]
        public async Task A_failed_load_shows_no_events()
        {
            var repository = Fake.Of<IEconomicCalendarRepository>(("GetAsync", Task.FromResult(new LoadingEconomicCalendarResult(false, null))));
            // A failed result with no events and no time service leaves nothing to scroll to.
            var timeline = new NewsTimelineViewModel(Fake.Of<ISymbol>(), repository, null, Fake.Of<INavigationService>());
            await timeline.Loading;

            Assert.True(timeline.ShowNoEvents);
            Assert.Null(timeline.IndexToScroll.Value);
        }
    }
}
