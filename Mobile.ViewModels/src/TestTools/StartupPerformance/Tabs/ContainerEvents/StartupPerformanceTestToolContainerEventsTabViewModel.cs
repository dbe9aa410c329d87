using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents
{
    public interface IStartupPerformanceTestToolContainerEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }

    /// <summary>The measures of the DI container's work.</summary>
    [Export(typeof(IStartupPerformanceTestToolContainerEventsTabViewModel))]
    [InstancePerDependency]
    public sealed class StartupPerformanceTestToolContainerEventsTabViewModel : PerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolContainerEventsTabViewModel
    {
        public StartupPerformanceTestToolContainerEventsTabViewModel(IPerformanceMeasurer measurer, IPerformanceMeasureViewModelFactory factory)
            : base("Container", measurer, factory)
        {
        }

        /// <summary>
        /// Called during base construction, so it relies only on its argument, as it does.
        /// </summary>
        protected override IEnumerable<IPerformanceMeasure> Select(IEnumerable<IPerformanceMeasure> measures)
            => measures.Where(measure => measure.Kind == PerformanceEventKind.DIContainer);
    }
}
