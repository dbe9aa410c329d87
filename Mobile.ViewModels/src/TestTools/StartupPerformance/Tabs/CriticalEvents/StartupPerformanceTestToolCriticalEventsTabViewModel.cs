/*
 * Container tab: keeps the non-root measures whose kind is DIContainer, in the depth-first order
 * of the walk. Title and filter are all it adds; the shared base gathers the measures and creates
 * the rows once, when the tab is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents
{
    public interface IStartupPerformanceTestToolCriticalEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }

    /// <summary>The measures logged at the critical level.</summary>
    [Export(typeof(IStartupPerformanceTestToolCriticalEventsTabViewModel))]
    [InstancePerDependency]
    public sealed class StartupPerformanceTestToolCriticalEventsTabViewModel : PerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolCriticalEventsTabViewModel
    {
        public StartupPerformanceTestToolCriticalEventsTabViewModel(IPerformanceMeasurer measurer, IPerformanceMeasureViewModelFactory factory)
            : base("Critical", measurer, factory)
        {
        }

        /// <summary>
        /// Tests OwnLevel rather than LevelWithChildren, so a measure that is not critical itself
        /// is left out even when one of its inner measures is.
        /// </summary>
        protected override IEnumerable<IPerformanceMeasure> Select(IEnumerable<IPerformanceMeasure> measures)
            => measures.Where(measure => measure.OwnLevel == PerformanceEventLevel.Critical);
    }
}
