/*
 * Shows one row that sums a symbol's positions on one side, with the individual position rows
 * listed beneath it when expanded. The aggregate supplies the figures, and its Updated event
 * refreshes the row. The caller supplies the close action, and the row invokes it with the whole
 * aggregate. The child rows are fixed when the row is constructed, and disposing the row also
 * disposes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    public interface IAggregatedPositionViewModel : IPositionRowViewModel
    {
        bool IsExpanded { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
        DateTime? EntryTime { get; }
    }

    /// <summary>
    /// A symbol's positions on one side summed up; expanding it shows the positions below it, and its close
    /// button closes all of them.
    /// </summary>
    public class AggregatedPositionViewModel : NotifyPropertyChangedBase, IAggregatedPositionViewModel, IExpandableGroup<object>, IDisposable
    {
        /// <summary>
        /// Kept as its own value object, so the size binding is updated through its Value rather
        /// than through this row's PropertyChanged.
        /// </summary>
        private readonly ValueViewModel<string> _formattedSize = new ValueViewModel<string>();
        private readonly MobileCommand _closeCommand;
        private bool _isExpanded;

        public AggregatedPositionViewModel(IAggregatedPosition position, IEnumerable<PositionViewModel> children, Action<IAggregatedPosition> close)
        {
            Position = position;
            // The children are copied only once, here; Updated does not add or remove child rows.
            foreach (var child in children)
                Children.Add(child);
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
            // The close command can run only while the aggregate still has source positions behind
            // it.
            _closeCommand = new MobileCommand(() => close(Position), () => Position.SourcePositions.Count > 0);
            Position.Updated += OnUpdated;
            _formattedSize.Value = PositionViewModel.FormatSize(position.Quantity);
        }

        public IAggregatedPosition Position { get; }
        public IList<object> Children { get; } = new List<object>();

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }
        public string SymbolName => Position.Symbol?.Name;
        public IValueViewModel<string> FormattedSize => _formattedSize;
        public TradeSide Side => Position.TradeSide;
        public string NetProfit => PositionViewModel.FormatMoney(Position.NetProfit);
        public ProfitSign NetProfitSign => Position.NetProfitSign;
        public decimal? Price => Position.EstimatedClosePrice;
        public DateTime? EntryTime => Position.OpenTime;
        public IMobileCommand CloseSingleTapCommand => _closeCommand;
        /// <summary>
        /// Single tap and double tap share one command, so either gesture closes the whole
        /// aggregate.
        /// </summary>
        public IMobileCommand CloseDoubleTapCommand => _closeCommand;

        /// <summary>
        /// The size is recomputed before PropertyChanged(null) is raised, so every binding on this
        /// row rereads values that are already current.
        /// </summary>
        private void OnUpdated()
        {
            _formattedSize.Value = PositionViewModel.FormatSize(Position.Quantity);
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Only children that are PositionViewModel are disposed; other child objects are left to
        /// their owner.
        /// </summary>
        public void Dispose()
        {
            Position.Updated -= OnUpdated;
            foreach (var child in Children.OfType<PositionViewModel>())
                child.Dispose();
        }
    }
}
