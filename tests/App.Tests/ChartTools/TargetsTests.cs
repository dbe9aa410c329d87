/*
 * Checks the market-ideas views over a hand-built target. The details page formats the publish
 * time through a user time offset and re-reads the story when the target raises Updated. The
 * levels factory returns either the nearest levels or all of them. Target and PlusTwoHours
 * implement only what these views need: their readiness is fixed at true and their ready events
 * ignore subscribers.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Trading.Signals;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.Trading.Signals.TradingCentral;
using Common.Domain.User;
using System.Linq;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Xunit;

namespace App.Tests.ChartTools
{
    public class TargetsTests
    {
        /// <summary>
        /// Update is the only place Updated fires, so the update test calls it to push a new story
        /// to the page.
        /// </summary>
        private sealed class Target : ITradingCentralTarget
        {
            public decimal[] ResistanceLevels { get; set; }
            public decimal[] SupportLevels { get; set; }
            public decimal Pivot { get; set; }
            public string SymbolAlias { get; set; }
            public string ImageUrl { get; set; }
            public TargetTerm Term { get; set; }
            public DateTime UtcPublishTime { get; set; }
            public ITradingCentralTargetStory Story { get; set; }
            public bool? IsRising { get; set; }
            public decimal? TargetPrice { get; set; }
            public bool IsReady => true;
            public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => null;
            public event Action Updated;
            public event Action Ready { add { } remove { } }
            public event Action NotReady { add { } remove { } }
            public event Action IsReadyChanged { add { } remove { } }
            public void Update(ITradingCentralTargetStory story) { Story = story; Updated?.Invoke(); }
        }

        /// <summary>
        /// Adds two hours in one direction and subtracts them in the other, so 06:30 UTC becomes
        /// 08:30 in the page's date string.
        /// </summary>
        private sealed class PlusTwoHours : IUserTimeOffsetService
        {
            public DateTime UtcToUserTime(DateTime utcDateTime) => utcDateTime.AddHours(2);
            public DateTime UserTimeToUtc(DateTime userDateTime) => userDateTime.AddHours(-2);
            public bool IsReady => true;
            public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => null;
            public event Action Ready { add { } remove { } }
            public event Action NotReady { add { } remove { } }
            public event Action IsReadyChanged { add { } remove { } }
        }

        [Fact]
        public void A_market_ideas_page_shows_its_story_in_the_users_time_and_follows_updates()
        {
            var target = new Target { UtcPublishTime = new DateTime(2026, 12, 14, 6, 30, 0), Story = new TradingCentralTargetStory("Up", "Summary", "Details") };
            // Two dependencies are passed as null here; the test reads only the story, the time
            // and the image. ImageUrl is never set, and the image view model is expected to stay
            // null.
            var page = new TradingCentralTargetDetailsViewModel(target, null, null, new PlusTwoHours());
            string changed = null;
            page.PropertyChanged += (_, e) => changed = e.PropertyName;

            Assert.Equal(("08:30 14.12.2026", "Up", "Summary", "Details"), (page.UserDateTimeString, page.TargetTitle, page.Summary, page.Details));
            Assert.Null(page.ImageViewModel);

            target.Update(new TradingCentralTargetStory("Down", "S2", "D2"));
            // An empty property name in PropertyChanged tells bindings that every property
            // changed. After Updated the page refreshes all its values at once.
            Assert.Equal(string.Empty, changed);
            Assert.Equal("Down", page.TargetTitle);
        }
    
        [Fact]
        public void A_market_ideas_levels_show_the_nearest_resistance_and_support_unless_all_are_wanted()
        {
            var target = new Target { Pivot = 1.10m, ResistanceLevels = new[] { 1.12m, 1.14m }, SupportLevels = new[] { 1.08m, 1.06m }, TargetPrice = 1.13m, IsRising = true };

            // The third argument asks for all levels. With false, only four are kept, in this
            // order: the pivot 1.10, the nearest resistance 1.12, the nearest support 1.08 and the
            // target price 1.13. With true the result holds the pivot, both resistances, both
            // supports and the target, six in all.
            var nearest = TradingCentralLevels.Create(target, null, false, null, null, () => { });
            var all = TradingCentralLevels.Create(target, null, true, null, null, () => { });

            Assert.Equal(new double[] { 1.10, 1.12, 1.08, 1.13 }, nearest.Select(l => l.TradingCentralLevelViewModel.Price));
            Assert.Equal(6, all.Count);
            var targetLevel = Assert.IsType<TradingCentralTargetLevelWrapperViewModel>(nearest.Last());
            // With IsRising true, the target level is expected to carry the positive colour.
            Assert.Equal(TradingCentralLevelColor.Positive, targetLevel.TradingCentralLevelViewModel.LevelColor);
        }
    }
}
