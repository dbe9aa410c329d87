/*
 * Tracks objects passed to Add through weak references and builds memory snapshots that group the
 * live ones by type. Add and Remove do nothing unless
 * MemoryMeasurementConfigurationProvider.Instance.IsEnabled is true. Add records an object and
 * raises TrackingObjectAllocated, while Remove sweeps out entries whose targets were collected and
 * raises TrackingObjectCollected for each one. Snapshots take their memory figures from the
 * service given to Initialize, and each figure is -1 until Initialize runs. The tracking lists and
 * the marked snapshot are shared static state guarded by one lock object.
 */
namespace Common.Domain.MemoryProfiling
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Application.Instrumentation.Performance;

	using JetBrains.Annotations;

	public static class MemoryMonitorService
	{
		[CanBeNull]
		public static MemorySnapshot GetMarkedSnapshot()
		{
			lock (_syncObject)
			{
				return _markedSnapshot;
			}
		}

		[NotNull]
		public static MemorySnapshot GetCurrentSnapshot()
		{
			lock (_syncObject)
			{
				var manageUsedMemory = _memoryStatusService?.GetManagedUsedMemoryInMegabytes() ?? -1;
				var totalUsedMemory = _memoryStatusService?.GetTotalUsedMemoryInMegabytes() ?? -1;
				var totalDeviceMemory = _memoryStatusService?.GetTotalDeviceMemoryInMegabytes() ?? -1;
				return new MemorySnapshot(GetTypeSummaries(), manageUsedMemory, totalUsedMemory, totalDeviceMemory);
			}
		}

		public static void MarkMemory()
		{
			lock (_syncObject)
			{
				// Monitor locks are re-entrant on the same thread, so GetCurrentSnapshot taking
				// the lock again here does not deadlock.
				_markedSnapshot = GetCurrentSnapshot();
			}
		}

		public static long GetManagedUsedMemoryInMegabytes()
		{
			return _memoryStatusService?.GetManagedUsedMemoryInMegabytes() ?? -1;
		}

		[NotNull]
		private static TypeSummary[] GetTypeSummaries()
		{
			// Runs under the caller's lock. Dead entries stay in _references until a Remove sweep,
			// so they are filtered out here. For example, three live string entries with two
			// distinct non-empty traces give one summary with count 3 and two traces.
			var result = _references.Select(r => r)
			                        .Where(t => t.IsAlive && t.TargetType != null)
			                        .GroupBy(t => t.TargetType)
			                        .Select(g =>
			                                new TypeSummary(g.Key, g.Count(), g.Select(i => i.StackTrace)
			                                                                  .Where(s => s.HasChars())
			                                                                  .Distinct()
			                                                                  .ToArray()))
			                        .ToArray();
			return result;
		}

		private static bool IsMeasurementEnabled => MemoryMeasurementConfigurationProvider.Instance.IsEnabled;

		public static int TrackingObjectsTotal { get; private set; }

		public static bool CaptureStackTraces { get; set; }

		public static event Action<MemoryTrackingObjectInfo> TrackingObjectAllocated;

		public static event Action<MemoryTrackingObjectInfo> TrackingObjectCollected;

		public static void Initialize([NotNull] IMemoryStatusService memoryStatusService)
		{
			_memoryStatusService = memoryStatusService;
		}

		public static void Add([NotNull] object instance)
		{
			if (!IsMeasurementEnabled) return;
			MemoryTrackingObjectInfo memoryTrackingObjectInfo;
			lock (_syncObject)
			{
				memoryTrackingObjectInfo = new MemoryTrackingObjectInfo(instance);
				_references.Add(memoryTrackingObjectInfo);
				// Counts every entry, including ones whose targets have died but were not yet
				// swept.
				TrackingObjectsTotal = _references.Count;
			}

			// Raised after the lock is released, so handlers run outside it.
			TrackingObjectAllocated.Raise(memoryTrackingObjectInfo);
		}

		public static void Remove()
		{
			if (!IsMeasurementEnabled) return;
			lock (_syncObject)
			{
				PerformCleanupIfNeeded();
			}
		}

		private static void PerformCleanupIfNeeded()
		{
			// With TotalCleanupPeriod at 1 the counter goes 1 to 0, the check fails, and it resets
			// to 1, so every Remove call performs a sweep.
			_totalCleanupCounter--;
			if (_totalCleanupCounter > 0) return;
			_totalCleanupCounter = TotalCleanupPeriod;
			// Dead entries are copied to a separate list first because _references cannot be
			// changed while Where is enumerating it.
			_referencesToRemove.AddRange(_references.Where(r => !r.IsAlive));
			foreach (var r in _referencesToRemove)
			{
				_references.Remove(r);
				TrackingObjectCollected.Raise(r);
			}

			_referencesToRemove.Clear();
			TrackingObjectsTotal = _references.Count;
		}

		private const int TotalCleanupPeriod = 1;

		private static readonly object _syncObject = new object();

		private static readonly List<MemoryTrackingObjectInfo> _references = new List<MemoryTrackingObjectInfo>();

		private static readonly List<MemoryTrackingObjectInfo> _referencesToRemove = new List<MemoryTrackingObjectInfo>();

		private static int _totalCleanupCounter = TotalCleanupPeriod;

		private static MemorySnapshot _markedSnapshot;

		private static IMemoryStatusService _memoryStatusService;
	}
}
