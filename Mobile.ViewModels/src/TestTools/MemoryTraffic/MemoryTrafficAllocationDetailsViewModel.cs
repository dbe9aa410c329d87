/*
 * Shows one type's recorded traffic split by the stack trace at which its objects were created,
 * with one row per recorder entry of that type. The base class owns filtering, sorting and
 * copying; this class only supplies the rows, their report titles and the change notification for
 * its list. Rows are read from the recorder each time the base rebuilds the list. Toggling the
 * filter or switching the sort therefore also picks up counts recorded since the screen opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationDetailsViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel> AllocationsByStackTrace { get; }

        bool IsFullyCollectedVisible { get; }

        MemoryTrafficTestToolAllocationsSortingOrder SortingOrder { get; }

        IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

        IMobileCommand SwitchSortingOrderCommand { get; }

        IMobileCommand CopyToClipboardCommand { get; }
    }

    /// <summary>The recorded traffic of one type, by the place where its objects were created.</summary>
    [Export(typeof(IMemoryTrafficAllocationDetailsViewModel))]
    [InstancePerDependency]
    public sealed class MemoryTrafficAllocationDetailsViewModel : MemoryTrafficListViewModelBase<IMemoryTrafficAllocationByStackTraceViewModel>, IMemoryTrafficAllocationDetailsViewModel
    {
        private readonly Type _type;
        private readonly IMemoryTrafficRecorder _recorder;

        public MemoryTrafficAllocationDetailsViewModel(Type type, IMemoryTrafficRecorder recorder, ICopyTextToClipboardService clipboardService)
            : base(clipboardService)
        {
            // Both fields must be set before the first rebuild, because the base constructor does
            // not build the list and CreateItems reads them.
            _type = type;
            _recorder = recorder;
            Update();
        }

        public string AnalyticScreenId => nameof(MemoryTrafficAllocationDetailsViewModel);

        public IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel> AllocationsByStackTrace => Items;

        /// <summary>
        /// Matches by exact Type, so entries of a derived type do not appear here; each matching
        /// entry becomes its own row.
        /// </summary>
        protected override IEnumerable<IMemoryTrafficAllocationByStackTraceViewModel> CreateItems()
            => _recorder.GetEntries().Where(entry => entry.Type == _type).Select(entry => new MemoryTrafficAllocationByStackTraceViewModel(entry));

        protected override string GetTitle(IMemoryTrafficAllocationByStackTraceViewModel item) => item.StackTrace;

        protected override void OnItemsChanged() => RaisePropertyChanged(nameof(AllocationsByStackTrace));
    }
}
