/*
 * Top-level performance measure that also records the thread it was started on.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public interface IRootPerformanceMeasure : IPerformanceMeasure
	{
		string ThreadName { get; }
		int ThreadId { get; }
	}
}
