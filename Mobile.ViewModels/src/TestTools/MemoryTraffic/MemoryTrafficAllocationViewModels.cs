/*
 * Row view models for the two memory traffic lists. One kind has a row per type, whose totals add
 * up all of that type's recorder entries; the other has a row per entry of a single type. All
 * counts are copied at construction, so a row does not change when the recorder counts more; the
 * lists build new rows instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>The traffic of one type: a row of the allocations tab.</summary>
    public interface IMemoryTrafficAllocationViewModel : IMemoryTrafficCountsViewModel
    {
        string TypeName { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>The traffic of one type from one place: a row of the allocation details.</summary>
    public interface IMemoryTrafficAllocationByStackTraceViewModel : IMemoryTrafficCountsViewModel
    {
        string StackTrace { get; }
    }

    public sealed class MemoryTrafficAllocationViewModel : IMemoryTrafficAllocationViewModel
    {
        public MemoryTrafficAllocationViewModel(Type type, IReadOnlyCollection<MemoryTrafficEntry> entries, Action<Type> showDetails)
        {
            TypeName = type.FullName;
            // Sums over every stack trace of the type: entries of 5 allocated/2 collected and 3/3
            // give totals 8 and 5, so Remaining is 3.
            TotalAllocations = entries.Sum(entry => entry.Allocations);
            TotalCollections = entries.Sum(entry => entry.Collections);
            // The command captures the type, so the callback gets the row's type without any
            // lookup.
            ShowDetailsCommand = new MobileCommand(() => showDetails(type));
        }

        public string TypeName { get; }

        public int TotalAllocations { get; }

        public int TotalCollections { get; }

        public int Remaining => TotalAllocations - TotalCollections;

        public IMobileCommand ShowDetailsCommand { get; }
    }

    public sealed class MemoryTrafficAllocationByStackTraceViewModel : IMemoryTrafficAllocationByStackTraceViewModel
    {
        public MemoryTrafficAllocationByStackTraceViewModel(MemoryTrafficEntry entry)
        {
            StackTrace = entry.StackTrace;
            TotalAllocations = entry.Allocations;
            TotalCollections = entry.Collections;
        }

        public string StackTrace { get; }

        public int TotalAllocations { get; }

        public int TotalCollections { get; }

        public int Remaining => TotalAllocations - TotalCollections;
    }
}
