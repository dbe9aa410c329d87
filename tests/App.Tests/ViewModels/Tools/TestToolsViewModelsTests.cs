/*
 * Tests for the test-tools view models: the startup-performance tabs built over a real
 * PerformanceMeasurer, the tools menu, and the memory-traffic allocations tab. The startup test
 * records an outer UI measure around an inner DI-container measure with known sleeps, then checks
 * how the tabs filter and order them and what the details screen shows. The memory test registers
 * objects with the static MemoryMonitorService while measurement is enabled, forces a collection,
 * and reads the per-type counts back through the tab. Because that test changes process-wide
 * switches, the class belongs to a named xUnit collection, so it does not run in parallel with
 * other tests in that collection.
 */
using System;
using System.Linq;
using System.Threading;
using App.Tests.Domain.Trading;
using Common.Domain.MemoryProfiling;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.TestTools;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;
using Xunit;

namespace App.Tests.ViewModels.Tools
{
    [Collection("Process-wide state")]
    public class TestToolsViewModelsTests
    {
        [Fact]
        public void The_startup_tabs_list_the_measured_work_by_kind_and_a_measure_opens_its_details_with_its_own_time()
        {
            var measurer = new PerformanceMeasurer();
            measurer.Start();
            // The outer measure lasts about 50 ms in all: 30 ms of its own plus the 20 ms inner
            // one. The nesting is what makes ResolveServices an inner measure of CreateMainView.
            using (measurer.Measure("CreateMainView", kind: PerformanceEventKind.UI))
            {
                Thread.Sleep(30);
                using (measurer.Measure("ResolveServices", kind: PerformanceEventKind.DIContainer))
                    Thread.Sleep(20);
            }
            measurer.StopToCollectMeasuring();
            var services = new RecordingServices();
            var factory = new PerformanceMeasureViewModelFactory(services, new PerformanceMeasuresFormattingService());

            // The UI-events tab lists only UI-kind measures, so the inner DI-container measure
            // does not get its own row.
            var ui = Assert.Single(new StartupPerformanceTestToolUIEventsTabViewModel(measurer, factory).ContainerMeasures);
            Assert.Equal("CreateMainView", ui.Title);
            var hotspots = new StartupPerformanceTestToolHotspotEventsTabViewModel(measurer, factory).ContainerMeasures;
            Assert.Equal(new[] { "CreateMainView", "ResolveServices" }, hotspots.Select(measure => measure.Title).OrderBy(title => title));
            // The hotspots tab lists both measures; with about 30 ms of own time against 20 ms,
            // the check expects the first row to have at least as much own time as the second.
            Assert.True(hotspots[0].Measure.GetOwnElapsedSeconds() >= hotspots[1].Measure.GetOwnElapsedSeconds());

            ui.ShowDetailsCommand.Execute();
            var details = Assert.IsType<PerformanceMeasureDetailsViewModel>(Assert.Single(services.Navigated));
            Assert.True(details.HasInnerMeasures);
            Assert.Equal("ResolveServices", Assert.Single(details.InnerMeasureViewModels).Title);
            var inner = ui.Measure.InnerMeasures.Single().TotalElapsedSeconds;
            // Own time is total minus inner time, roughly 50 − 20 = 30 ms, formatted with the view
            // model's own FormatSeconds.
            Assert.Equal(PerformanceMeasureViewModel.FormatSeconds(ui.Measure.TotalElapsedSeconds - inner), details.OwnTimeFormatted);
            Assert.StartsWith("CreateMainView", details.Backtrace);
        }

        [Fact]
        public void A_test_tools_item_opens_its_tool_or_runs_its_action()
        {
            var services = new RecordingServices();
            var startup = Fake.Of<IStartupPerformanceTestToolViewModel>();
            var collect = Fake.Of<ICollectGarbageCommand>();
            // Only the startup factory is given a Create result; the memory factories are bare
            // fakes because this test never opens those tools.
            var tools = new TestToolsViewModel(services, Fake.Of<IFactory<IStartupPerformanceTestToolViewModel>>(("Create", startup)),
                Fake.Of<IFactory<IMemoryTrafficReportTestToolViewModel>>(), Fake.Of<IFactory<MemoryReportViewModel>>(), collect);

            // Items are found by title, so renaming a title breaks these lookups.
            tools.Items.Single(item => item.Title == "Startup performance").Command.Execute();
            tools.Items.Single(item => item.Title == "Collect garbage").Command.Execute();

            Assert.Same(startup, Assert.Single(services.Navigated));
            Assert.Contains(Fake.Get(collect).Calls, call => call.Name == "Execute");
        }

        [Fact]
        public void Memory_traffic_counts_what_is_created_and_collected_by_type_and_hides_the_fully_collected_types_until_asked()
        {
            var recorder = new MemoryTrafficRecorder();
            var services = new RecordingServices();
            // Tracking counts only while this static switch is on; it is turned off again once the
            // objects are made and collected, so later tests start with it off.
            MemoryMeasurementConfigurationProvider.Instance.IsEnabled = true;
            var kept = new TrackedKept();
            // The lost objects are made in a separate non-inlined method, so no local in this
            // frame keeps them reachable when GC.Collect runs.
            AddAndLose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            MemoryMonitorService.Remove();
            MemoryMeasurementConfigurationProvider.Instance.IsEnabled = false;

            var details = Fake.Of<IMemoryTrafficAllocationDetailsViewModel>();
            var tab = new MemoryTrafficReportTestToolAllocationsTabViewModel(recorder, services,
                Fake.Of<IFactory<Type, IMemoryTrafficAllocationDetailsViewModel>>(("Create", details)), services);

            var keptRow = Assert.Single(tab.Allocations, row => row.TypeName == typeof(TrackedKept).FullName);
            // One kept object gives allocated 1, collected 0, remaining 1.
            Assert.Equal((1, 0, 1), (keptRow.TotalAllocations, keptRow.TotalCollections, keptRow.Remaining));
            // TrackedLost has no remaining instances, so it is hidden until the toggle below.
            Assert.DoesNotContain(tab.Allocations, row => row.TypeName == typeof(TrackedLost).FullName);

            tab.ToggleDisplayFullyCollectedObjectsCommand.Execute();
            var lostRow = Assert.Single(tab.Allocations, row => row.TypeName == typeof(TrackedLost).FullName);
            // Two made and both collected give 2, 2 and 0.
            Assert.Equal((2, 2, 0), (lostRow.TotalAllocations, lostRow.TotalCollections, lostRow.Remaining));
            Assert.Equal(MemoryTrafficTestToolAllocationsSortingOrder.Remaining, tab.SortingOrder);
            tab.SwitchSortingOrderCommand.Execute();
            // Switching away from the default Remaining order puts the type with nothing remaining
            // first in this data.
            Assert.Equal(typeof(TrackedLost).FullName, tab.Allocations.First().TypeName);

            keptRow.ShowDetailsCommand.Execute();
            Assert.Same(details, Assert.Single(services.Navigated));
            tab.CopyToClipboardCommand.Execute();
            // The clipboard text holds one line per type in the format shown.
            Assert.Contains($"{typeof(TrackedKept).FullName}: allocated 1, collected 0, remaining 1", Assert.Single(services.Copied));
            // Keeps the kept instance reachable until here, so the collection above cannot count
            // it as collected.
            GC.KeepAlive(kept);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddAndLose()
        {
            new TrackedLost();
            new TrackedLost();
        }

        private sealed class TrackedKept
        {
            /// <summary>
            /// Each instance registers itself with the monitor when it is constructed, and the
            /// tab's counts come from these registrations.
            /// </summary>
            public TrackedKept() => MemoryMonitorService.Add(this);
        }

        private sealed class TrackedLost
        {
            public TrackedLost() => MemoryMonitorService.Add(this);
        }
    }
}
