/*
 * Renders performance measures as text. Build writes the total time first, then walks each root
 * measure depth first. It writes a line for every measure that passes the configured filters and
 * indents each child one space deeper than its parent. The StringBuilder is cleared and reused on
 * each Build, and IndentCache hands out the indent strings.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Writes measures as an indented tree, one line each: name, seconds and share of the total time.
	/// Fills in each written measure's TotalTimePercentage.
	/// </summary>
	public class PerformanceLogBuilder
	{
		private readonly PerformanceReportConfiguration _configuration;
		private readonly double _totalTimeInSeconds;
		private readonly StringBuilder _builder = new StringBuilder();
		private readonly IndentCache _indentCache = new IndentCache();

		public PerformanceLogBuilder(PerformanceReportConfiguration configuration, double totalTimeInSeconds)
		{
			_configuration = configuration;
			_totalTimeInSeconds = totalTimeInSeconds;
		}

		public string Build(IReadOnlyList<IPerformanceMeasure> measures)
		{
			_builder.Clear();
			_builder.AppendLine(string.Format(CultureInfo.InvariantCulture, "Total: {0:0.000} s", _totalTimeInSeconds));
			foreach (var measure in measures) Append(measure, 0);

			return _builder.ToString();
		}

		private void Append(IPerformanceMeasure measure, int depth)
		{
			// A measure that fails either filter returns before its children, so its whole subtree
			// is left out.
			if (measure.LevelWithChildren < _configuration.MinLevel || measure.TotalElapsedSeconds < _configuration.MinElapsedSeconds) return;

			// Example: 0.5 s of a 2.0 s total gives 25, written as "(25.0%)"; a zero total leaves
			// the percentage null and it is omitted.
			measure.TotalTimePercentage = _totalTimeInSeconds > 0 ? measure.TotalElapsedSeconds / _totalTimeInSeconds * 100 : (double?)null;
			_builder.Append(_indentCache.GetIndent(depth))
				.Append(measure.Name)
				.Append(string.Format(CultureInfo.InvariantCulture, " {0:0.000} s", measure.TotalElapsedSeconds));
			if (measure.TotalTimePercentage != null) _builder.Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.0}%)", measure.TotalTimePercentage));
			if (measure.IsActive) _builder.Append(" (active)");
			_builder.AppendLine();

			foreach (var inner in measure.InnerMeasures) Append(inner, depth + 1);
		}
	}

	/// <summary>
	/// Indent strings of one space per level, made once per depth.
	/// </summary>
	public class IndentCache
	{
		private readonly List<string> _indents = new List<string> { string.Empty };

		/// <summary>
		/// Grows the list until the depth exists: on a fresh cache, GetIndent(2) adds a one-space
		/// string and a two-space string, then returns the two-space one.
		/// </summary>
		public string GetIndent(int depth)
		{
			while (_indents.Count <= depth) _indents.Add(new string(' ', _indents.Count));

			return _indents[depth];
		}
	}
}
