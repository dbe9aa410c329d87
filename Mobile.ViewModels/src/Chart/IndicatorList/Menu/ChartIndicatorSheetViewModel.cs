/*
 * Keeps a list of up to five indicator kinds seen on the chart, most recent first. The list is
 * rebuilt from the chart's indicator list once at construction and again each time that list
 * raises Changed. Each entry becomes an item whose command adds that kind to the chart again.
 * Search and Edit only wrap the given callbacks.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IChartIndicatorSheetViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IIndicatorItemViewModelBase> RecentlyUsedIndicators { get; }
        bool IsRecentlyUsedIndicatorsVisible { get; }
        IMobileCommand Search { get; }
        IMobileCommand Edit { get; }
    }

    /// <summary>
    /// The chart's indicator sheet: the kinds put on the chart lately (a tap puts one on again), a search that opens
    /// the indicator picker and an edit that opens the chart's indicator list.
    /// </summary>
    public sealed class ChartIndicatorSheetViewModel : NotifyPropertyChangedBase, IChartIndicatorSheetViewModel
    {
        private const int RecentlyUsedCount = 5;
        private readonly ChartIndicators _indicators;
        /// <summary>
        /// Kinds stay here after they leave the chart; an entry is dropped only when it is pushed
        /// past the limit.
        /// </summary>
        private readonly List<IndicatorKind> _recent = new List<IndicatorKind>();
        private IReadOnlyList<IIndicatorItemViewModelBase> _recentlyUsed = new List<IIndicatorItemViewModelBase>();

        public ChartIndicatorSheetViewModel(ChartIndicators indicators, System.Action search, System.Action edit)
        {
            _indicators = indicators;
            Search = new MobileCommand(search);
            Edit = new MobileCommand(edit);
            indicators.Changed += OnIndicatorsChanged;
            OnIndicatorsChanged();
        }

        public IReadOnlyList<IIndicatorItemViewModelBase> RecentlyUsedIndicators => _recentlyUsed;
        public bool IsRecentlyUsedIndicatorsVisible => _recentlyUsed.Count > 0;
        public IMobileCommand Search { get; }
        public IMobileCommand Edit { get; }

        private void OnIndicatorsChanged()
        {
            // Each kind not yet remembered is inserted at the front, and kinds already present
            // keep their place. For example, with the list [A, B] and the chart holding A, C, D,
            // inserting C and then D gives [D, C, A, B].
            foreach (var kind in _indicators.Items.Select(i => i.Kind).Where(k => !_recent.Contains(k)))
                _recent.Insert(0, kind);
            // Trims the oldest entries beyond the limit; with six kinds, the last one is removed.
            if (_recent.Count > RecentlyUsedCount)
                _recent.RemoveRange(RecentlyUsedCount, _recent.Count - RecentlyUsedCount);
            // Items are rebuilt on every change. Tapping one adds the kind but does not navigate,
            // unlike the picker's items.
            _recentlyUsed = _recent.Select(k => (IIndicatorItemViewModelBase)new AddIndicatorItemViewModel(k, kind => _indicators.Add(kind))).ToList();
            RaisePropertyChanged(nameof(RecentlyUsedIndicators));
            RaisePropertyChanged(nameof(IsRecentlyUsedIndicatorsVisible));
        }
    }
}
