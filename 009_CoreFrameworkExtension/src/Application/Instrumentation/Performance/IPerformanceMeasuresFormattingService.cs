/*
 * Formats performance measures into a full report under a configuration and total time, or into a
 * backtrace for one measure.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	using global::System.Collections.Generic;

	public interface IPerformanceMeasuresFormattingService
	{
		string BuildFullReportThreadSafe(PerformanceReportConfiguration configuration, double totalTimeInSeconds, IReadOnlyList<IPerformanceMeasure> measures);

		string FormatBacktrace(IPerformanceMeasure performanceMeasure);
	}
}
