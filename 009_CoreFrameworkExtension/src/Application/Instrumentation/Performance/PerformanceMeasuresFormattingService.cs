/*
 * Exported as one shared instance. It builds each full report through a new PerformanceLogBuilder
 * per call. It writes backtraces by walking a measure's parent chain into a single reused builder.
 */
using Core.Container.Attributes;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	using global::System.Collections.Generic;
	using global::System.Text;

	[Export(InstanceKind.Singleton, typeof(IPerformanceMeasuresFormattingService))]
	public class PerformanceMeasuresFormattingService : IPerformanceMeasuresFormattingService
	{
		private const string ANGLE_SYMBOL = "∟";

		private readonly StringBuilder _backtraceStringBuilder;
		private readonly IndentCache _backtraceIndentCache = new IndentCache();

		public PerformanceMeasuresFormattingService()
		{
			_backtraceStringBuilder = new StringBuilder();
		}

		public string BuildFullReportThreadSafe(PerformanceReportConfiguration configuration, double totalTimeInSeconds, IReadOnlyList<IPerformanceMeasure> measures)
		{
			return new PerformanceLogBuilder(configuration, totalTimeInSeconds).Build(measures);
		}

		public string FormatBacktrace(IPerformanceMeasure performanceMeasure)
		{
			// Cleared first because the same builder still holds the previous call's text.
			_backtraceStringBuilder.Clear();
			_backtraceStringBuilder.AppendLine(performanceMeasure.Name);

			IPerformanceMeasure parent = performanceMeasure.Parent;
			int index = 1;
			while (parent != null)
			{
				// Example: C under B under A gives the lines "C", then indent 1 + "∟B", then
				// indent 2 + "∟A"; each deeper ancestor gets the next indent.
				_backtraceStringBuilder.AppendLine(_backtraceIndentCache.GetIndent(index) + ANGLE_SYMBOL + parent.Name);
				parent = parent.Parent;
				index++;
			}

			return _backtraceStringBuilder.ToString();
		}
	}
}
