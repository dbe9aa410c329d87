/*
 * Node in a tree of timed measures: it knows its parent, its root and its nested measures, and
 * holds start and finish times and elapsed seconds. It carries its own level, a settable level
 * covering its children, and a kind.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	using global::System.Collections.Generic;

    public interface IPerformanceMeasure
    {
        IRootPerformanceMeasure RootMeasure { get; }
        IPerformanceMeasure Parent { get; }
        string Name { get; }
        IReadOnlyCollection<PerformanceMeasure> InnerMeasures { get; }
        double TotalElapsedSeconds { get; }
        double? TotalTimePercentage { get; set; }
        long StartTime { get; }
		long FinishTime { get; }
        PerformanceEventLevel OwnLevel { get; }
        PerformanceEventLevel LevelWithChildren { get; set; }
        PerformanceEventKind Kind { get; }

        bool IsActive { get; }
        global::System.IDisposable DisposableAccessor { get; }

        void AddInnerMeasure(PerformanceMeasure measure);
        void Stop();
    }
}
