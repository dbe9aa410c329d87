/*
 * Builds a memory report from the current snapshot and the marked one, both read once when the
 * report is created. Each row pairs a current figure with its change since the marked one. The
 * rows are three memory totals followed by the tracked types, largest count first, optionally only
 * types whose name ends in "ViewModel". The filter toggle rebuilds the rows from the same two
 * snapshots, so newer figures need a new report, and InstancePerDependency gives each resolution
 * its own. Copy and share send the same text, one line per row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Domain.MemoryProfiling;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>A row of the memory report: a figure now and its change since memory was marked.</summary>
    public sealed class MemoryReportRowViewModel
    {
        public MemoryReportRowViewModel(string title, long value, long? markedValue)
        {
            Title = title;
            Value1 = value.ToString();
            // long minus long? gives long?, so with no marked value the change is null and Value2
            // stays empty.
            var change = value - markedValue;
            // Marked 100 and now 120 gives "+20" in red; now 90 gives "-10" in green; now 100
            // gives "0" with no colour.
            Value2 = change == null ? string.Empty : change > 0 ? $"+{change}" : change.ToString();
            // Growth shows red, shrinking green.
            Argb = change > 0 ? Core.Framework.Extension.System.Argb.From(255, 220, 40, 40) : change < 0 ? Core.Framework.Extension.System.Argb.From(255, 40, 160, 40) : null;
        }

        public string Title { get; }

        public string Value1 { get; }

        public string Value2 { get; }

        public Argb? Argb { get; }
    }

    /// <summary>
    /// The memory report test tool: the memory figures and the live tracked objects by type, each with its
    /// change since the marked snapshot; copied or shared as text.
    /// </summary>
    [Export(typeof(MemoryReportViewModel))]
    [InstancePerDependency]
    public sealed class MemoryReportViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so both snapshots exist when
        /// CreateItems first runs. The marked one may be null, which the ?. reads below allow for.
        /// </summary>
        private readonly MemorySnapshot _current = MemoryMonitorService.GetCurrentSnapshot();
        private readonly MemorySnapshot _marked = MemoryMonitorService.GetMarkedSnapshot();
        private bool _showViewModelsOnly;

        public MemoryReportViewModel(ICopyTextToClipboardService clipboardService, IShareTextService shareTextService)
        {
            Items = CreateItems();
            CopyCommand = new MobileCommand(() => clipboardService.CopyToClipboard(FormatReport()));
            ShareCommand = new MobileCommand(() => shareTextService.Share(FormatReport()));
            ToggleShowViewModelsCommand = new MobileCommand(() =>
            {
                _showViewModelsOnly = !_showViewModelsOnly;
                Items = CreateItems();
                RaisePropertyChanged(nameof(Items));
            });
        }

        public string AnalyticScreenId => nameof(MemoryReportViewModel);

        public IReadOnlyList<MemoryReportRowViewModel> Items { get; private set; }

        public IMobileCommand CopyCommand { get; }

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand ToggleShowViewModelsCommand { get; }

        private IReadOnlyList<MemoryReportRowViewModel> CreateItems()
        {
            var rows = new List<MemoryReportRowViewModel>
            {
                new MemoryReportRowViewModel("Managed memory, MB", _current.ManagedUsedMemoryInMegabytes, _marked?.ManagedUsedMemoryInMegabytes),
                new MemoryReportRowViewModel("Total used memory, MB", _current.TotalUsedMemoryInMegabytes, _marked?.TotalUsedMemoryInMegabytes),
                new MemoryReportRowViewModel("Phone memory, MB", _current.TotalPhoneMemoryInMegabytes, _marked?.TotalPhoneMemoryInMegabytes),
            };
            // Counts are keyed by type. A type missing from the marked snapshot counts as 0 there,
            // so its whole count shows as growth; with no marked snapshot every type's change
            // stays empty.
            var markedCounts = _marked?.TypeSummaries.ToDictionary(summary => summary.Type, summary => (long)summary.Count);
            rows.AddRange(_current.TypeSummaries
                                  .Where(summary => !_showViewModelsOnly || summary.Type.Name.EndsWith("ViewModel"))
                                  .OrderByDescending(summary => summary.Count)
                                  .Select(summary => new MemoryReportRowViewModel(summary.Type.Name, summary.Count,
                                      markedCounts == null ? null : markedCounts.TryGetValue(summary.Type, out var marked) ? marked : 0)));
            return rows;
        }

        private string FormatReport()
        {
            var builder = new StringBuilder();
            foreach (var row in Items)
                builder.AppendLine($"{row.Title}: {row.Value1} {row.Value2}".TrimEnd());
            return builder.ToString();
        }
    }
}
