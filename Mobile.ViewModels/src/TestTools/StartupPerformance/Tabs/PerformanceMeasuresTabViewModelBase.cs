/*
 * Shared base of the startup measure list tabs. At construction it walks the inner measures of all
 * root measures depth first, lets the derived tab select and order them, and turns each one into a
 * row through the factory.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs
{
    /// <summary>A tab listing the startup's measures that the tab selects, as they stand when it is created.</summary>
    public abstract class PerformanceMeasuresTabViewModelBase : NotifyPropertyChangedBase, ITabViewModel
    {
        protected PerformanceMeasuresTabViewModelBase(string title, IPerformanceMeasurer measurer, IPerformanceMeasureViewModelFactory factory)
        {
            Title = title;
            // Select runs from this constructor, before the derived constructor body, so an
            // override must not read instance fields the derived class sets.
            ContainerMeasures = Select(measurer.GetRootMeasures().GetAllInnerMeasures()).Select(factory.Create).ToList();
        }

        public string Title { get; }

        public IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }

        protected abstract IEnumerable<IPerformanceMeasure> Select(IEnumerable<IPerformanceMeasure> measures);
    }
}
