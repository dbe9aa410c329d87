/*
 * Shared logic of the memory traffic lists. A derived class supplies fresh rows through
 * CreateItems, a title per row and a notification hook, and Update turns those rows into the
 * displayed list. Update must be called by the derived constructor once that class's own fields
 * are set; until then Items is null. The toggle and sort commands first flip their state and then
 * rebuild, so each press reloads rows from scratch. The copy command formats whatever Items holds
 * at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>A row of the memory traffic lists.</summary>
    public interface IMemoryTrafficCountsViewModel
    {
        int TotalAllocations { get; }

        int TotalCollections { get; }

        int Remaining { get; }
    }

    /// <summary>
    /// A memory traffic list: rows sorted by the chosen count, the rows whose objects were all collected
    /// shown or hidden, and the list copied as text.
    /// </summary>
    public abstract class MemoryTrafficListViewModelBase<TItem> : NotifyPropertyChangedBase
        where TItem : IMemoryTrafficCountsViewModel
    {
        private readonly ICopyTextToClipboardService _clipboardService;
        private IReadOnlyList<TItem> _items;
        private bool _isFullyCollectedVisible;
        private MemoryTrafficTestToolAllocationsSortingOrder _sortingOrder;

        protected MemoryTrafficListViewModelBase(ICopyTextToClipboardService clipboardService)
        {
            _clipboardService = clipboardService;
            ToggleDisplayFullyCollectedObjectsCommand = new MobileCommand(() =>
            {
                IsFullyCollectedVisible = !IsFullyCollectedVisible;
                Update();
            });
            SwitchSortingOrderCommand = new MobileCommand(() =>
            {
                // Any order other than Remaining switches to Remaining, so repeated presses
                // alternate between the two values.
                SortingOrder = SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.Remaining
                    ? MemoryTrafficTestToolAllocationsSortingOrder.Allocations
                    : MemoryTrafficTestToolAllocationsSortingOrder.Remaining;
                Update();
            });
            CopyToClipboardCommand = new MobileCommand(() => _clipboardService.CopyToClipboard(FormatReport()));
        }

        public bool IsFullyCollectedVisible
        {
            get => _isFullyCollectedVisible;
            private set => SetProperty(ref _isFullyCollectedVisible, value);
        }

        public MemoryTrafficTestToolAllocationsSortingOrder SortingOrder
        {
            get => _sortingOrder;
            private set => SetProperty(ref _sortingOrder, value);
        }

        public IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

        public IMobileCommand SwitchSortingOrderCommand { get; }

        public IMobileCommand CopyToClipboardCommand { get; }

        protected IReadOnlyList<TItem> Items
        {
            get => _items;
            private set
            {
                // The hook fires on every assignment, even when the new list has the same rows, so
                // the bound list is refreshed after every Update.
                _items = value;
                OnItemsChanged();
            }
        }

        protected abstract IEnumerable<TItem> CreateItems();

        protected abstract string GetTitle(TItem item);

        protected abstract void OnItemsChanged();

        protected void Update()
        {
            // Rows whose Remaining is zero or below are dropped unless fully collected rows are
            // shown. With the flag off by default, a row of 4 allocated and 4 collected is hidden.
            var items = CreateItems().Where(item => IsFullyCollectedVisible || item.Remaining > 0);
            // Both sorts are descending, and LINQ ordering is stable, so ties keep the order
            // CreateItems gave. ToList fixes the result so Items is not re-evaluated on each read.
            Items = (SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.Remaining
                ? items.OrderByDescending(item => item.Remaining)
                : items.OrderByDescending(item => item.TotalAllocations)).ToList();
        }

        private string FormatReport()
        {
            var builder = new StringBuilder();
            foreach (var item in Items)
                builder.AppendLine($"{GetTitle(item)}: allocated {item.TotalAllocations}, collected {item.TotalCollections}, remaining {item.Remaining}");
            return builder.ToString();
        }
    }
}
