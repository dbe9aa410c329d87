/*
 * Checks that the app's state survives from one start to the next. One HubClient saves a trend
 * line and the chosen watchlist key to a memento file, and a second client on the same file reads
 * them back. The language test runs the host twice on one data folder to see the choice kept, then
 * once without that folder to see the default. Every test uses its own new folder under the temp
 * path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using App.Tests.Host;
using CIdHub;
using Common.Domain;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Persistence.Initialization;
using Common.Domain.Watchlist;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Mapper.Configuration;
using Xunit;

namespace App.Tests.Persistence
{
    /// <summary>The app's state across starts: the root mementos in a file of its files folder, the preferences in its data folder.</summary>
    public class PersistenceTests
    {
        /// <summary>The main container's persistence as the app registers it (011 AssemblyModule), on that file.</summary>
        private static Action<ContainerBuilder> InFile(string file) => builder => builder.RegisterSingleInstance(typeof(PersistenceService),
            new DelegateDependencyFactory(_ => PersistenceService.InFile(file, new MapModule[] { new MobileDomainMapModule() }, new MementoFactory())))
            .As(typeof(IPersistenceService));

        [Fact]
        public async Task A_trend_line_and_the_chosen_watchlist_saved_by_one_start_come_back_at_the_next_on_the_same_file()
        {
            // A new GUID folder, so no file from an earlier run can be loaded.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "mementos.json");
            var start = new DateTime(2026, 3, 2, 10, 0, 0, DateTimeKind.Utc);
            using (var first = new HubClient(register: InFile(file)))
            {
                var persistence = first.Resolve<IPersistenceService>();
                persistence.LoadAsync();
                // The drawing is added to the loaded drawings memento on the main thread.
                first.OnMain(() => persistence.GetMementoBy<AllDrawingsMemento>().Drawings).Add(new TrendLineMemento
                {
                    SymbolName = "EURUSD", StartPoint = { Price = 1.08, DateTime = start }, EndPoint = { Price = 1.0825, DateTime = start.AddHours(3) },
                    Color = new ColorMemento { A = 255, R = 200 }
                });
                first.Resolve<LastSelectedWatchlistMemento>().SelectedWatchlistKey = "watchlist-1";
                // Saved before the first client is disposed.
                await persistence.SaveAsync();
            }

            using var next = new HubClient(register: InFile(file));
            next.Resolve<IPersistenceService>().LoadAsync();
            // The saved memento comes back as the main-thread drawing repository's only item, a
            // MainThreadTrendLine.
            var line = Assert.IsType<MainThreadTrendLine>(Assert.Single(next.Resolve<IMainThreadDrawingRepository>().Items));
            Assert.Equal(("EURUSD", 1.08, 1.0825, 200), (line.SymbolName, line.StartPoint.Price.Value, line.EndPoint.Price.Value, (int)line.Color.R));
            // Both points' times round-trip exactly.
            Assert.Equal((start, start.AddHours(3)), (line.StartPoint.DateTime.Value, line.EndPoint.DateTime.Value));
            Assert.Equal("watchlist-1", next.Resolve<LastSelectedWatchlistMemento>().SelectedWatchlistKey);
        }

        [Fact]
        public void The_language_chosen_in_one_run_is_the_next_runs_on_the_same_data_folder_and_a_run_without_it_starts_fresh()
        {
            using var hub = new HubServer(0);
            var data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                var chosen = HostStepsTests.HostOn(hub, data, "tap SelectLanguageControl", "tap Deutsch (Deutschland)");
                // Errors are shown when the host run ends with a non-zero code.
                Assert.True(chosen.Code == 0, chosen.Errors);

                // A run on the same data folder shows the chosen language.
                Assert.Contains("TextView #title_text_view \"Deutsch (Deutschland)\"", HostStepsTests.HostOn(hub, data).Output);
                // A run without that folder shows the default language.
                Assert.Contains("TextView #title_text_view \"English (United States)\"", HostStepsTests.Host(hub).Output);
            }
            finally
            {
                // The data folder is removed even when an assertion fails.
                Directory.Delete(data, true);
            }
        }
    }
}
