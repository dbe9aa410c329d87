/*
 * Details screen of one startup measure, computed entirely in its constructor from the measure as
 * it stands then. It splits the measure's time into its own part and the time of its direct inner
 * measures. It also turns those inner measures into rows through the factory, so each inner row
 * can open its own details screen in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>The details screen of one measure: its own time, its inner measures and its backtrace.</summary>
    public interface IPerformanceMeasureDetailsViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IPerformanceMeasureViewModel MeasureViewModel { get; }

        string OwnTimeFormatted { get; }

        string InnerMeasuresTimeFormatted { get; }

        bool HasInnerMeasures { get; }

        string Backtrace { get; }

        IReadOnlyList<IPerformanceMeasureViewModel> InnerMeasureViewModels { get; }
    }

    public sealed class PerformanceMeasureDetailsViewModel : NotifyPropertyChangedBase, IPerformanceMeasureDetailsViewModel
    {
        public PerformanceMeasureDetailsViewModel(IPerformanceMeasureViewModel measureViewModel, string backtrace, IPerformanceMeasureViewModelFactory factory)
        {
            MeasureViewModel = measureViewModel;
            Backtrace = backtrace;
            var measure = measureViewModel.Measure;
            // Only direct inner measures become rows; deeper ones are reached through their own
            // details screens.
            InnerMeasureViewModels = measure.InnerMeasures.Select(factory.Create).ToList();
            // Own time is the total minus the direct inner totals: 30 ms total with inners of 10
            // ms and 12.5 ms gives "7.5 ms" here and "22.5 ms" for the inner time.
            OwnTimeFormatted = PerformanceMeasureViewModel.FormatSeconds(measure.GetOwnElapsedSeconds());
            InnerMeasuresTimeFormatted = PerformanceMeasureViewModel.FormatSeconds(measure.InnerMeasures.Sum(inner => inner.TotalElapsedSeconds));
        }

        public string AnalyticScreenId => nameof(PerformanceMeasureDetailsViewModel);

        public IPerformanceMeasureViewModel MeasureViewModel { get; }

        public string OwnTimeFormatted { get; }

        public string InnerMeasuresTimeFormatted { get; }

        public bool HasInnerMeasures => InnerMeasureViewModels.Count > 0;

        public string Backtrace { get; }

        public IReadOnlyList<IPerformanceMeasureViewModel> InnerMeasureViewModels { get; }
    }
}
