using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// One timed section; times are Stopwatch timestamps. It ends on Stop or when DisposableAccessor is
	/// disposed, and then tells its owner through onStopped.
	/// </summary>
	public class PerformanceMeasure : IPerformanceMeasure
	{
		private readonly List<PerformanceMeasure> _innerMeasures = new List<PerformanceMeasure>();
		private readonly Action<PerformanceMeasure> _onStopped;

		public PerformanceMeasure(IRootPerformanceMeasure rootMeasure, IPerformanceMeasure parent, string name, PerformanceEventLevel level, PerformanceEventKind kind, Action<PerformanceMeasure> onStopped = null)
		{
			RootMeasure = rootMeasure;
			Parent = parent;
			Name = name;
			OwnLevel = level;
			LevelWithChildren = level;
			Kind = kind;
			_onStopped = onStopped;
			StartTime = Stopwatch.GetTimestamp();
			DisposableAccessor = new StopOnDispose(this);
		}

		public IRootPerformanceMeasure RootMeasure { get; protected set; }
		public IPerformanceMeasure Parent { get; }
		public string Name { get; }
		public IReadOnlyCollection<PerformanceMeasure> InnerMeasures
		{
			get { lock (_innerMeasures) return _innerMeasures.ToArray(); }
		}

		public double TotalElapsedSeconds => (double)((IsActive ? Stopwatch.GetTimestamp() : FinishTime) - StartTime) / Stopwatch.Frequency;
		public double? TotalTimePercentage { get; set; }
		public long StartTime { get; }
		public long FinishTime { get; private set; }
		public PerformanceEventLevel OwnLevel { get; }
		public PerformanceEventLevel LevelWithChildren { get; set; }
		public PerformanceEventKind Kind { get; }
		public bool IsActive => FinishTime == 0;
		public IDisposable DisposableAccessor { get; }

		/// <summary>
		/// A child raises this measure's LevelWithChildren, and its ancestors', to its own level.
		/// </summary>
		public void AddInnerMeasure(PerformanceMeasure measure)
		{
			lock (_innerMeasures) _innerMeasures.Add(measure);

			for (IPerformanceMeasure current = this; current != null && current.LevelWithChildren < measure.LevelWithChildren; current = current.Parent)
				current.LevelWithChildren = measure.LevelWithChildren;
		}

		/// <summary>
		/// Only the first call counts.
		/// </summary>
		public void Stop()
		{
			if (!IsActive) return;

			FinishTime = Stopwatch.GetTimestamp();
			_onStopped?.Invoke(this);
		}

		private sealed class StopOnDispose : IDisposable
		{
			private readonly PerformanceMeasure _measure;

			public StopOnDispose(PerformanceMeasure measure) => _measure = measure;

			public void Dispose() => _measure.Stop();
		}
	}

	/// <summary>
	/// The top measure of one thread; it runs until measuring is collected.
	/// </summary>
	public class RootPerformanceMeasure : PerformanceMeasure, IRootPerformanceMeasure
	{
		public RootPerformanceMeasure(string threadName, int threadId)
			: base(null, null, threadName, PerformanceEventLevel.Trace, PerformanceEventKind.Root)
		{
			RootMeasure = this;
			ThreadName = threadName;
			ThreadId = threadId;
		}

		public string ThreadName { get; }
		public int ThreadId { get; }
	}

	/// <summary>
	/// What a report shows: measures below MinLevel (counting their children) or shorter than
	/// MinElapsedSeconds are left out with their children.
	/// </summary>
	public class PerformanceReportConfiguration
	{
		public PerformanceEventLevel MinLevel { get; set; } = PerformanceEventLevel.Trace;
		public double MinElapsedSeconds { get; set; }
	}
}
