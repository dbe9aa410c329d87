/*
 * Tests three chart behaviours with fakes from Fake.Of, each given member names paired with the
 * values they return: placing a date on the pixel axis and shifting UTC to user time, a panel's
 * price-transformation listener, and historical tick loading passing on the TCP provider's loading
 * error.
 */
using System;
using System.Collections.Generic;
using App.Tests.Domain.Trading;
using Common.Domain.Chart;
using Core.Container;
using Common.Domain.TrendBars;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Xunit;

namespace App.Tests.Chart
{
    public class ChartRestTests
    {
        private sealed class Listener : IPriceTransformationChangedListener
        {
            public int Calls;
            public void OnYTransformationChanged() => Calls++;
        }

        [Fact]
        public void DateTimeLinePixelIsAbsentWithoutBarsAndLabelTimeIsUserTime()
        {
            var times = new List<DateTimeKey>();
            // The list itself is handed to the fake as OpenTime, so bars added below reach the
            // calculator without rebuilding it.
            var calculator = new DateTimeTransformationCalculator(Fake.Of<IUIThreadDataManager>(("OpenTime", times))) { Offset = TimeSpan.FromHours(2) };
            var t = Fake.Of<IDateTimeTransformation>(("XCoordinate", new ChartXCoordinate(0, 0)), ("ZoomParameters", new ZoomParameters(10, 6, 1)));
            var start = new DateTime(2024, 7, 3, 12, 0, 0, DateTimeKind.Utc);
            // With no bars yet there is no pixel for any date.
            Assert.Null(calculator.GetAbsolutePixelByDateTime(t, start));
            times.Add(new DateTimeKey(start, 0));
            times.Add(new DateTimeKey(start.AddMinutes(1), 0));
            Assert.Equal(15, calculator.GetAbsolutePixelByDateTime(t, start.AddMinutes(1)));
            // User time is the UTC time plus the two-hour Offset set above.
            Assert.Equal(start.AddHours(2), calculator.UtcToUserTime(start));
        }

        [Fact]
        public void PriceLabelIsPlacedAtOnceWhenAskedAndPanelKeepsItsPrecision()
        {
            var context = new PanelContext("main", null, 5);
            var listener = new Listener();
            // Registering with invokeImmediatelyIfAdded calls the listener once at once, before
            // any transformation changes.
            context.PriceTransformationChangedEvent.AddListener(listener, invokeImmediatelyIfAdded: true);
            Assert.Equal(1, listener.Calls);
            // Setting a new YTransformation raises the event again, making the second call.
            context.YTransformation = new YTransformation(1.2, 100);
            Assert.Equal(2, listener.Calls);
            // The precision is the 5 passed to the constructor.
            Assert.Equal(5, context.ScalePrecisionValueSource.Value);
        }

        [Fact]
        public void HistoricalTicksReportTheTcpProvidersLoadingError()
        {
            var tcp = Fake.Of<IGetTickDataViaTcpProvider>();
            var provider = new HistoricalTicksProvider(Fake.Of<IFactory<IGetTickDataViaTcpProvider>>(("Create", tcp)));
            var errors = 0;
            provider.LoadingError += _ => errors++;
            provider.GetTickData(new LoadTickDataTask(100, new DateTime(2024, 7, 3, 12, 0, 0, DateTimeKind.Utc), null, default));
            // The error is raised only after GetTickData, which gives the provider the TCP
            // provider from the factory's Create, and it reaches the listener once.
            Fake.Get(tcp).Raise("LoadingError", tcp);
            Assert.Equal(1, errors);
        }
    }
}
