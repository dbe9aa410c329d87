/*
 * Supplies the UI tab of the startup performance test tool. The base class gets the tab title
 * "UI", the measurer and the factory for measure view models, and it passes the recorded measures
 * through Select, which keeps only those of kind UI.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents
{
    public interface IStartupPerformanceTestToolUIEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }

    /// <summary>The measures of UI work (views created, inflated, shown).</summary>
    [Export(typeof(IStartupPerformanceTestToolUIEventsTabViewModel))]
    [InstancePerDependency]
    public sealed class StartupPerformanceTestToolUIEventsTabViewModel : PerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolUIEventsTabViewModel
    {
        public StartupPerformanceTestToolUIEventsTabViewModel(IPerformanceMeasurer measurer, IPerformanceMeasureViewModelFactory factory)
            : base("UI", measurer, factory)
        {
        }

        /// <summary>
        /// The filter is lazy and keeps input order. An input with no UI measures gives an empty
        /// sequence.
        /// </summary>
        protected override IEnumerable<IPerformanceMeasure> Select(IEnumerable<IPerformanceMeasure> measures)
            => measures.Where(measure => measure.Kind == PerformanceEventKind.UI);
    }
}
