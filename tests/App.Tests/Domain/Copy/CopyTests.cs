/*
 * Tests RoiCalculator, which chains returns per period into cumulative percentages, and a copy
 * rule that turns a plant status into a rule result. A local value source lets each test set the
 * status and raise invalidation by hand.
 */
using System;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.Roi;
using Common.Domain.ValueSources;
using Xunit;

namespace App.Tests.Domain.Copy
{
    public class CopyTests
    {
        private static readonly DateTime Day = new DateTime(2024, 1, 1);

        [Fact]
        public void RoiCalculatorChainsPeriodReturnsIntoCumulativePercent()
        {
            // Returns compound: 1.10 × 1.20 − 1 = 0.32, so the second point is 32% and the first
            // stays 10%. Each output point keeps the time of its input.
            var rois = new RoiCalculator().CalculateRoi(new[] { new TimeWeightedRoi(Day, 0.10m), new TimeWeightedRoi(Day.AddDays(1), 0.20m) });

            Assert.Equal(new[] { Day, Day.AddDays(1) }, rois.Select(r => r.DateTime));
            Assert.Equal(10.0, rois[0].RoiValueInPercent, 6);
            Assert.Equal(32.0, rois[1].RoiValueInPercent, 6);
            // An empty input gives an empty result, not a single zero point.
            Assert.Empty(new RoiCalculator().CalculateRoi(Array.Empty<ITimeWeightedRoi>()));
        }

        [Fact]
        public void RoiCalculatorKeepsATotalLossButCarriesOnFromAlmostMinusOne()
        {
            var rois = new RoiCalculator().CalculateRoi(new[] { new TimeWeightedRoi(Day, -1m), new TimeWeightedRoi(Day.AddDays(1), 0.5m) });

            // A −1 period shows as −100% at its own point. The next point compounds from −0.9999,
            // so one total loss does not pin every later value at −100%.
            Assert.Equal(-100.0, rois[0].RoiValueInPercent, 6);
            // (1 - 0.9999) * 1.5 - 1 = -0.99985
            Assert.Equal(-99.985, rois[1].RoiValueInPercent, 6);
        }

        [Fact]
        public void GuestBrokerRuleBlocksGuestsOnlyAndIsUnknownWithoutStatus()
        {
            var status = new PlantStatusSource();
            var rule = new GuestMemberBrokersCantCopyStrategiesRule(status);
            var updates = 0;
            rule.Updated += () => updates++;

            // Before any status is set, the rule reports Unknown. Each Set raises Invalidated,
            // which the rule turns into one Updated, so two changes give two updates.
            Assert.Equal(RuleResult.Unknown, rule.Result);
            status.Set(PlantStatus.Guest);
            Assert.Equal(RuleResult.Error, rule.Result);
            status.Set(PlantStatus.Isolated);
            Assert.Equal(RuleResult.Valid, rule.Result);
            Assert.Equal(2, updates);

            // After Dispose the rule no longer listens, so a later status change leaves the count
            // at two.
            rule.Dispose();
            status.Set(PlantStatus.Guest);
            Assert.Equal(2, updates);
        }

        private sealed class PlantStatusSource : IValueSource<PlantStatus?>
        {
            public PlantStatus? Value { get; private set; }
            public event Action Invalidated;
            public IEvent<IInvalidatedEventListener> InvalidatedEvent => null;

            /// <summary>
            /// Value is assigned before Invalidated fires, so a listener that reads Value in its
            /// handler sees the new status.
            /// </summary>
            public void Set(PlantStatus value)
            {
                Value = value;
                Invalidated?.Invoke();
            }
        }
    }
}
