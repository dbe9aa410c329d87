/*
 * Holds get-only results from MemoryMonitorService.GetCurrentSnapshot: per-type summaries of live
 * tracked objects and three megabyte figures, each -1 when no memory status service was set.
 */
namespace Common.Domain.MemoryProfiling
{
	using JetBrains.Annotations;

	public class MemorySnapshot
	{
		public MemorySnapshot([NotNull] TypeSummary[] typeSummaries, long managedUsedMemoryInMegabytes, long totalUsedMemoryInMegabytes, long totalPhoneMemoryInMegabytes)
		{
			TypeSummaries = typeSummaries;
			ManagedUsedMemoryInMegabytes = managedUsedMemoryInMegabytes;
			TotalUsedMemoryInMegabytes = totalUsedMemoryInMegabytes;
			// Receives the value that GetCurrentSnapshot reads as total device memory.
			TotalPhoneMemoryInMegabytes = totalPhoneMemoryInMegabytes;
		}

		public TypeSummary[] TypeSummaries { get; }

		public long ManagedUsedMemoryInMegabytes { get; }

		public long TotalUsedMemoryInMegabytes { get; }

		public long TotalPhoneMemoryInMegabytes { get; }
	}
}
