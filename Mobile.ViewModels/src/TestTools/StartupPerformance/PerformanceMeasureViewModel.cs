/*
 * Startup measure rows, the factory that builds rows and details screens, and helpers that walk
 * measure trees. A row reads its title, kind, level, time and thread from the wrapped measure on
 * each access; its details command asks the factory for a new details screen and navigates to it.
 * The factory passes itself into every row and details screen, and they use it to make inner rows,
 * so drilling down can go as deep as the tree. The extensions flatten the trees for the tabs and
 * compute a measure's own time.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>One measure of the startup: a row of the startup performance tabs.</summary>
    public interface IPerformanceMeasureViewModel
    {
        IPerformanceMeasure Measure { get; }

        string Title { get; }

        PerformanceEventKind Kind { get; }

        PerformanceEventLevel LevelWithChildren { get; }

        string TotalElapsedTimeFormatted { get; }

        string Thread { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }

    public sealed class PerformanceMeasureViewModel : NotifyPropertyChangedBase, IPerformanceMeasureViewModel
    {
        public PerformanceMeasureViewModel(IPerformanceMeasure measure, IPerformanceMeasureViewModelFactory factory, INavigationService navigationService)
        {
            Measure = measure;
            // A new details screen, with its backtrace formatted afresh, is created on every
            // execution.
            ShowDetailsCommand = new MobileCommand(() => navigationService.Navigate(factory.CreateDetails(this)));
        }

        public IPerformanceMeasure Measure { get; }

        public string Title => Measure.Name;

        public PerformanceEventKind Kind => Measure.Kind;

        public PerformanceEventLevel LevelWithChildren => Measure.LevelWithChildren;

        /// <summary>
        /// Uses the shared formatter, so 0.0125 seconds shows as "12.5 ms".
        /// </summary>
        public string TotalElapsedTimeFormatted => FormatSeconds(Measure.TotalElapsedSeconds);

        /// <summary>
        /// Names the thread of the root measure; null when the measure has no root measure.
        /// </summary>
        public string Thread => Measure.RootMeasure?.ThreadName;

        public IMobileCommand ShowDetailsCommand { get; }

        /// <summary>Milliseconds with one decimal, e.g. "12.5 ms".</summary>
        public static string FormatSeconds(double seconds) => $"{seconds * 1000:0.0} ms";
    }

    /// <summary>Creates the measure rows and the details screen of a measure.</summary>
    public interface IPerformanceMeasureViewModelFactory
    {
        IPerformanceMeasureViewModel Create(IPerformanceMeasure measure);

        IPerformanceMeasureDetailsViewModel CreateDetails(IPerformanceMeasureViewModel measureViewModel);
    }

    [Export(typeof(IPerformanceMeasureViewModelFactory))]
    public sealed class PerformanceMeasureViewModelFactory : IPerformanceMeasureViewModelFactory
    {
        private readonly INavigationService _navigationService;
        private readonly IPerformanceMeasuresFormattingService _formattingService;

        public PerformanceMeasureViewModelFactory(INavigationService navigationService, IPerformanceMeasuresFormattingService formattingService)
        {
            _navigationService = navigationService;
            _formattingService = formattingService;
        }

        /// <summary>
        /// Passes the factory itself so the row's details command can come back to it.
        /// </summary>
        public IPerformanceMeasureViewModel Create(IPerformanceMeasure measure) => new PerformanceMeasureViewModel(measure, this, _navigationService);

        public IPerformanceMeasureDetailsViewModel CreateDetails(IPerformanceMeasureViewModel measureViewModel)
            => new PerformanceMeasureDetailsViewModel(measureViewModel, _formattingService.FormatBacktrace(measureViewModel.Measure), this);
    }

    /// <summary>Walks the measure trees of the measurer.</summary>
    public static class PerformanceMeasureExtensions
    {
        /// <summary>Every measure under the roots (the roots themselves, one per thread, left out), depth first.</summary>
        public static IEnumerable<IPerformanceMeasure> GetAllInnerMeasures(this IEnumerable<IPerformanceMeasure> roots)
            => roots.SelectMany(root => root.InnerMeasures.SelectMany(inner => new IPerformanceMeasure[] { inner }.GetSelfAndInner()));

        /// <summary>
        /// Emits each measure before its inner measures, recursing to any depth. A root with inner
        /// A (whose inner is A1) and B yields A, A1, B, while the public walk never emits the roots
        /// themselves.
        /// </summary>
        private static IEnumerable<IPerformanceMeasure> GetSelfAndInner(this IEnumerable<IPerformanceMeasure> measures)
            => measures.SelectMany(measure => new[] { measure }.Concat(measure.InnerMeasures.GetSelfAndInner()));

        /// <summary>The measure's time without the time of its inner measures.</summary>
        public static double GetOwnElapsedSeconds(this IPerformanceMeasure measure)
            => measure.TotalElapsedSeconds - measure.InnerMeasures.Sum(inner => inner.TotalElapsedSeconds);
    }
}
