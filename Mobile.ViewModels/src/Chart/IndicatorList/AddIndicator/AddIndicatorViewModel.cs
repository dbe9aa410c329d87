/*
 * An indicator picker. Each indicator kind becomes an item whose command adds that kind to the
 * chart's indicators and then navigates back. The items are grouped by the kind's group into
 * collapsible groups for the tree adapter. While filter text is typed, a flat list of the items
 * whose names contain the trimmed text, ignoring case, replaces the grouped list. Both lists share
 * the same item instances, so a pick from either does the same thing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorItemViewModelBase
    {
        string Name { get; }
        IMobileCommand SelectCommand { get; }
    }

    public interface IAddIndicatorGroupViewModel : IExpandableGroup
    {
        string Name { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }

    public interface IAddIndicatorViewModel : INavigatableViewModel
    {
        bool IsGroupedListVisible { get; }
        bool IsFilteredListVisible { get; }
        IExpandableCollectionAdapter GroupedIndicators { get; }
        IReadOnlyList<IIndicatorItemViewModelBase> FilteredIndicators { get; }
        string FilterText { get; set; }
    }

    /// <summary>An indicator kind to pick; picking it puts it on the chart.</summary>
    public sealed class AddIndicatorItemViewModel : IIndicatorItemViewModelBase
    {
        /// <summary>
        /// The command captures both kind and select, so each execution calls select with this
        /// item's own kind.
        /// </summary>
        public AddIndicatorItemViewModel(IndicatorKind kind, Action<IndicatorKind> select)
        {
            Kind = kind;
            SelectCommand = new MobileCommand(() => select(kind));
        }

        public IndicatorKind Kind { get; }
        public string Name => Kind.Name;
        public IMobileCommand SelectCommand { get; }
    }

    /// <summary>A group of indicator kinds (trend, oscillators...), collapsed at first.</summary>
    public sealed class AddIndicatorGroupViewModel : NotifyPropertyChangedBase, IAddIndicatorGroupViewModel
    {
        private bool _isExpanded;

        public AddIndicatorGroupViewModel(string name, IEnumerable<AddIndicatorItemViewModel> items)
        {
            Name = name;
            // The items are kept as objects in their given order, matching the untyped Children
            // list.
            Children = items.Cast<object>().ToList();
            // The toggle flips the flag and notifies IsExpanded. Groups start collapsed because
            // the field defaults to false.
            ToggleIsExpandedCommand = new MobileCommand(() => { _isExpanded = !_isExpanded; RaisePropertyChanged(nameof(IsExpanded)); });
        }

        public string Name { get; }
        public bool IsExpanded => _isExpanded;
        public IList<object> Children { get; }
        public IMobileCommand ToggleIsExpandedCommand { get; }
    }

    /// <summary>
    /// Picks an indicator for the chart: the kinds by group, or, while a filter is typed, the kinds whose name
    /// contains it. Picking one adds it to the chart's indicators and closes the picker.
    /// </summary>
    public sealed class AddIndicatorViewModel : NotifyPropertyChangedBase, IAddIndicatorViewModel
    {
        private readonly IReadOnlyList<AddIndicatorItemViewModel> _items;
        /// <summary>
        /// The tree of group roots, set once in the constructor and exposed as the grouped adapter.
        /// </summary>
        private readonly ExpandableTreeItems _groups = new ExpandableTreeItems();
        private string _filterText;
        /// <summary>
        /// Starts empty, so FilteredIndicators is never null before the first filter.
        /// </summary>
        private IReadOnlyList<IIndicatorItemViewModelBase> _filtered = Array.Empty<IIndicatorItemViewModelBase>();

        public AddIndicatorViewModel(IEnumerable<IndicatorKind> kinds, ChartIndicators indicators, INavigationService navigationService)
        {
            // Every item's pick adds the kind and then goes back, so the picker closes after a
            // single pick.
            _items = kinds.Select(k => new AddIndicatorItemViewModel(k, kind =>
            {
                indicators.Add(kind);
                navigationService.GoBack();
            })).ToList();
            // GroupBy keeps the groups in the order each group first appears among the kinds, and
            // keeps items within a group in input order; each group is named by its key.
            _groups.SetRoots(_items.GroupBy(i => i.Kind.Group).Select(g => new AddIndicatorGroupViewModel(g.Key, g)));
        }

        public string AnalyticScreenId => "AddIndicator";
        public IExpandableCollectionAdapter GroupedIndicators => _groups;
        public IReadOnlyList<IIndicatorItemViewModelBase> FilteredIndicators => _filtered;
        /// <summary>
        /// Null, empty or whitespace-only text counts as no filter, so the grouped list stays
        /// visible.
        /// </summary>
        public bool IsFilteredListVisible => !string.IsNullOrWhiteSpace(_filterText);
        public bool IsGroupedListVisible => !IsFilteredListVisible;

        public string FilterText
        {
            get => _filterText;
            set
            {
                // Unchanged text returns early with no rebuild or notifications.
                if (!SetProperty(ref _filterText, value))
                    return;
                var text = value?.Trim() ?? string.Empty;
                // The text is trimmed before matching. For example, "  avg " becomes "avg" and
                // matches "Moving Average". Blank text trims to an empty string, and the length
                // check then yields an empty list.
                _filtered = _items.Where(i => text.Length > 0 && i.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                // All three properties depend on the same text, so they are raised together after
                // the rebuild.
                RaisePropertyChanged(nameof(FilteredIndicators));
                RaisePropertyChanged(nameof(IsFilteredListVisible));
                RaisePropertyChanged(nameof(IsGroupedListVisible));
            }
        }
    }
}
