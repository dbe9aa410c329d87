/*
 * Bootstrap tab: from every non-root measure of the startup, walked depth first, it keeps those
 * whose kind is Bootstrap, in walk order. The shared base collects the measures and builds the
 * rows once at construction; this class only supplies the title and the filter.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents
{
    public interface IStartupPerformanceTestToolBootstrapEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }

    /// <summary>The measures of the bootstrap phases.</summary>
    [Export(typeof(IStartupPerformanceTestToolBootstrapEventsTabViewModel))]
    [InstancePerDependency]
    public sealed class StartupPerformanceTestToolBootstrapEventsTabViewModel : PerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolBootstrapEventsTabViewModel
    {
        public StartupPerformanceTestToolBootstrapEventsTabViewModel(IPerformanceMeasurer measurer, IPerformanceMeasureViewModelFactory factory)
            : base("Bootstrap", measurer, factory)
        {
        }

        /// <summary>
        /// Runs from the base constructor, so it uses only its argument and no fields of this
        /// class.
        /// </summary>
        protected override IEnumerable<IPerformanceMeasure> Select(IEnumerable<IPerformanceMeasure> measures)
            => measures.Where(measure => measure.Kind == PerformanceEventKind.Bootstrap);
    }
}
