/*
 * Tests recording in the memory monitor view model. Toggling recording starts and stops a Fake
 * timer. Samples are taken by calling Sample directly instead of waiting for timer ticks, which
 * shows how the chart windows are capped and trimmed.
 */
using System.Linq;
using Core.Framework.Extension.Threading.Timers;
using Mobile.ViewModels.TestTools.Memory;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    public class MemoryMonitorTests
    {
        [Fact]
        public void Recording_starts_the_sampling_timer_and_keeps_the_last_minute_of_samples()
        {
            // The timer's recorded calls show whether Start and Stop were reached.
            var timer = Fake<IUIThreadTimer>.Create(out var timerFake);
            var navigation = new RecordingNavigationService();
            var report = new object();
            var monitor = new MemoryMonitorViewModel(Fake<IUIThreadTimerFactory>.Create(("CreateUIThreadTimer", _ => timer)), navigation, () => report);

            monitor.ToggleRecordingCommand.Execute();
            Assert.True(monitor.IsRecording);
            Assert.Contains(timerFake.Calls, c => c.Name == "Start");
            // 65 samples leave only 60 points: the objects chart keeps a window of 60.
            for (var i = 0; i < 65; i++)
                monitor.Sample();

            Assert.Equal(60, monitor.MemoryTrackingObjectsChartPoints.Count);
            // The command trims 10 points from the objects chart only; the allocated-per-period
            // chart keeps its 60.
            monitor.Remove10TicksFromMemoryTrackingObjectsDataCommand.Execute();
            Assert.Equal(50, monitor.MemoryTrackingObjectsChartPoints.Count);
            Assert.Equal(60, monitor.MemoryTrackingObjectsAllocatedPerPeriodChartPoints.Count);
            monitor.ToggleRecordingCommand.Execute();
            Assert.Contains(timerFake.Calls, c => c.Name == "Stop");
            // The report factory's object is the only view model navigated to.
            monitor.OpenReportCommand.Execute();
            Assert.Same(report, navigation.Navigated.Single());
        }
    }
}
