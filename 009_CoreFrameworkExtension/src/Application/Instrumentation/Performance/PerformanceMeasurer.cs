using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Disposables;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Records nested measures per thread from Start until StopToCollectMeasuring. Each thread gets its
	/// own root; a measure started while another is current on the same thread becomes its inner measure.
	/// Before Start and after collection Measure records nothing.
	/// </summary>
	public class PerformanceMeasurer : IPerformanceMeasurer
	{
		public const string WindowShownMeasureName = "WindowShown";
		public const string ActivatedMeasureName = "Activated";

		private readonly object _sync = new object();
		private readonly Dictionary<int, RootPerformanceMeasure> _roots = new Dictionary<int, RootPerformanceMeasure>();
		private readonly ThreadLocal<IPerformanceMeasure> _current = new ThreadLocal<IPerformanceMeasure>();
		private readonly Stopwatch _stopwatch = new Stopwatch();
		private bool _isMeasuring;

		public double TotalMeasuredTimeInSeconds => _stopwatch.Elapsed.TotalSeconds;

		public IReadOnlyList<IPerformanceMeasure> GetRootMeasures()
		{
			lock (_sync) return _roots.Values.Cast<IPerformanceMeasure>().ToArray();
		}

		public void Start()
		{
			lock (_sync)
			{
				_isMeasuring = true;
				_stopwatch.Start();
			}
		}

		public IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			if (!_isMeasuring) return EmptyDisposable.Instance;

			var parent = _current.Value ?? GetOrCreateRoot();
			var measure = new PerformanceMeasure(parent.RootMeasure, parent, name, level, kind, OnStopped);
			parent.AddInnerMeasure(measure);
			_current.Value = measure;

			return measure.DisposableAccessor;
		}

		public void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			using (Measure(name ?? action.Method.Name, level, kind)) action();
		}

		public void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			using (Measure(name ?? action.Method.Name, level, kind)) action(parameter);
		}

		public T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			using (Measure(name ?? func.Method.Name, level, kind)) return func();
		}

		public void StopWindowShown() => StopCurrentWithName(WindowShownMeasureName);

		public void StopActivated() => StopCurrentWithName(ActivatedMeasureName);

		/// <summary>
		/// Ends measuring: the clock and every root stop, and later measures are not recorded.
		/// </summary>
		public void StopToCollectMeasuring()
		{
			lock (_sync)
			{
				_isMeasuring = false;
				_stopwatch.Stop();
				foreach (var root in _roots.Values) root.Stop();
			}
		}

		/// <summary>
		/// Drops the measure from this thread's chain: its parent becomes current again.
		/// </summary>
		public void RemoveCurrentMeasure(IPerformanceMeasure measure)
		{
			if (_current.Value == measure) _current.Value = measure.Parent is IRootPerformanceMeasure ? null : measure.Parent;
		}

		/// <summary>
		/// Looks up this thread's chain of current measures for the name and stops the nearest match.
		/// </summary>
		public bool StopCurrentWithName(string name)
		{
			for (var measure = _current.Value; measure != null && !(measure is IRootPerformanceMeasure); measure = measure.Parent)
			{
				if (measure.Name != name) continue;

				measure.Stop();
				return true;
			}

			return false;
		}

		private IPerformanceMeasure GetOrCreateRoot()
		{
			var thread = Thread.CurrentThread;
			lock (_sync)
			{
				if (!_roots.TryGetValue(thread.ManagedThreadId, out var root))
					_roots[thread.ManagedThreadId] = root = new RootPerformanceMeasure(thread.Name ?? "Thread " + thread.ManagedThreadId, thread.ManagedThreadId);

				return root;
			}
		}

		private void OnStopped(PerformanceMeasure measure)
		{
			// A measure stopped on its own thread hands the chain back to its parent.
			RemoveCurrentMeasure(measure);
		}
	}

	/// <summary>
	/// Measures nothing, for builds without test tools.
	/// </summary>
	public class DummyPerformanceMeasurer : IPerformanceMeasurer
	{
		public double TotalMeasuredTimeInSeconds => 0;

		public IReadOnlyList<IPerformanceMeasure> GetRootMeasures() => Array.Empty<IPerformanceMeasure>();

		public void Start()
		{
		}

		public IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified) => EmptyDisposable.Instance;

		public void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified) => action();

		public void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified) => action(parameter);

		public T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified) => func();

		public void StopWindowShown()
		{
		}

		public void StopActivated()
		{
		}

		public void StopToCollectMeasuring()
		{
		}

		public void RemoveCurrentMeasure(IPerformanceMeasure measure)
		{
		}

		public bool StopCurrentWithName(string name) => false;
	}

	/// <summary>
	/// The measurer of the application's start-up; it records nothing until started.
	/// </summary>
	public static class StartupPerformanceService
	{
		public static IPerformanceMeasurer Instance { get; } = new PerformanceMeasurer();
	}
}
