/*
 * Records nested performance measures from Start on and hands back the root measures and the total
 * measured time. The Measure overloads wrap a named block at a given level and kind. Other members
 * stop measuring at set points, or drop or stop a current measure.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	using global::System;
	using global::System.Collections.Generic;

	public interface IPerformanceMeasurer
	{
		double TotalMeasuredTimeInSeconds { get; }

		IReadOnlyList<IPerformanceMeasure> GetRootMeasures();

		void Start();
		/// <summary>
		/// Disposable scope: the named measure spans until the returned object is disposed.
		/// </summary>
		IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
		void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
		void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
		/// <summary>
		/// Returns the value produced by func, so measuring does not change the caller's result.
		/// </summary>
		T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);

		void StopWindowShown();
		void StopActivated();
		void StopToCollectMeasuring();
		void RemoveCurrentMeasure(IPerformanceMeasure measure);

		bool StopCurrentWithName(string name);
	}
}
