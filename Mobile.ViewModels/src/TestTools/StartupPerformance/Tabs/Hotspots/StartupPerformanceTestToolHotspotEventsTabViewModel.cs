/*
 * Hotspots tab: ranks every non-root measure by its own time, which is its total minus its direct
 * inner measures, and keeps the longest fifty. The shared base gathers the measures and builds the
 * rows once at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots
{
    public interface IStartupPerformanceTestToolHotspotEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }

    /// <summary>The measures that took the most time of their own, longest first.</summary>
    [Export(typeof(IStartupPerformanceTestToolHotspotEventsTabViewModel))]
    [InstancePerDependency]
    public sealed class StartupPerformanceTestToolHotspotEventsTabViewModel : PerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolHotspotEventsTabViewModel
    {
        private const int MaxHotspots = 50;

        public StartupPerformanceTestToolHotspotEventsTabViewModel(IPerformanceMeasurer measurer, IPerformanceMeasureViewModelFactory factory)
            : base("Hotspots", measurer, factory)
        {
        }

        /// <summary>
        /// With fewer than MaxHotspots measures, all are shown. A measure with 30 ms total and 25
        /// ms of inner time ranks by its 5 ms.
        /// </summary>
        protected override IEnumerable<IPerformanceMeasure> Select(IEnumerable<IPerformanceMeasure> measures)
            => measures.OrderByDescending(measure => measure.GetOwnElapsedSeconds()).Take(MaxHotspots);
    }
}
