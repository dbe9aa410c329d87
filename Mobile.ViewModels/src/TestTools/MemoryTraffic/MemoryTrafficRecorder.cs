/*
 * Keeps running totals of tracked allocations and collections reported by the static memory
 * monitor events, keyed by object type and creation stack trace. The event handlers and the
 * snapshot reader take the same lock on the dictionary, so counting and reading can happen on
 * different threads. Readers get a list of entries holding copied numbers, never the live
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.MemoryProfiling;
using Core.Container.Attributes;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>How many tracked objects of one type were created at one place, and how many of them were collected.</summary>
    public sealed class MemoryTrafficEntry
    {
        public MemoryTrafficEntry(Type type, string stackTrace, int allocations, int collections)
        {
            Type = type;
            StackTrace = stackTrace;
            Allocations = allocations;
            Collections = collections;
        }

        public Type Type { get; }

        public string StackTrace { get; }

        public int Allocations { get; }

        public int Collections { get; }
    }

    /// <summary>Counts the allocations and collections that the memory monitor reports.</summary>
    public interface IMemoryTrafficRecorder
    {
        IReadOnlyList<MemoryTrafficEntry> GetEntries();
    }

    [Export(typeof(IMemoryTrafficRecorder))]
    public sealed class MemoryTrafficRecorder : IMemoryTrafficRecorder
    {
        /// <summary>
        /// Each value holds two counters: slot 0 counts allocations and slot 1 collections,
        /// matching the indices the event handlers pass.
        /// </summary>
        private readonly Dictionary<(Type, string), int[]> _counts = new Dictionary<(Type, string), int[]>();

        public MemoryTrafficRecorder()
        {
            MemoryMonitorService.TrackingObjectAllocated += info => Count(info, 0);
            MemoryMonitorService.TrackingObjectCollected += info => Count(info, 1);
        }

        public IReadOnlyList<MemoryTrafficEntry> GetEntries()
        {
            lock (_counts)
                return _counts.Select(pair => new MemoryTrafficEntry(pair.Key.Item1, pair.Key.Item2, pair.Value[0], pair.Value[1])).ToList();
        }

        private void Count(MemoryTrackingObjectInfo info, int index)
        {
            if (info.TargetType == null)
                return;
            // A missing stack trace is keyed as an empty string, so all such objects of one type
            // add to a single entry.
            var key = (info.TargetType, info.StackTrace ?? string.Empty);
            lock (_counts)
            {
                // The first event for a key creates its counters at zero before incrementing.
                if (!_counts.TryGetValue(key, out var counts))
                    _counts[key] = counts = new int[2];
                counts[index]++;
            }
        }
    }
}
