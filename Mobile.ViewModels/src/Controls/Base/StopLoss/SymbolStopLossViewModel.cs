using System;
using System.Collections.Generic;
using Common.Domain.Protection;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>
    /// A stop loss: below the base price of a buy, above that of a sell. A guaranteed stop loss
    /// is offered only where the symbol allows it, and it cannot trail.
    /// </summary>
    public class SymbolStopLossViewModel : SymbolProtectionViewModelBase, ISymbolStopLossViewModel
    {
        private OrderTriggerMethod _selectedTriggerMethod = OrderTriggerMethod.Trade;
        private bool _isTrailingStopLoss;
        private bool _isGuaranteedStopLoss;

        public SymbolStopLossViewModel(ISymbol symbol, Func<TradeSide> tradeSide, Func<decimal?> basePrice, Func<Size> size,
                                       IValueViewModel<StopLossState> stopLossState)
            : base(symbol, tradeSide, basePrice, size)
        {
            StopLossStateViewModel = stopLossState;
            GuaranteedStopLossStateViewModel = new ValueViewModel<GuaranteedStopLossState>(GuaranteedStateOf(symbol));
            // The symbol selector changes the symbol, and with it the default distance.
            PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(PipsDefaultValue))
                    GuaranteedStopLossStateViewModel.Value = GuaranteedStateOf(Symbol);
            };
        }

        /// <summary>A guaranteed stop loss can be picked only on symbols that allow it.</summary>
        public static GuaranteedStopLossState GuaranteedStateOf(ISymbol symbol) =>
            symbol?.IsGuaranteedStopLossAllowed == true ? GuaranteedStopLossState.Available : GuaranteedStopLossState.Unavailable;

        protected override int DirectionForBuy => -1;

        protected override decimal MinDistance(ISymbol symbol) =>
            _isGuaranteedStopLoss ? symbol.MinGuaranteedStopLossDistance : symbol.MinStopLossDistance;

        public IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => TriggerMethodOptions.All;

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get => TriggerMethodOptions.Of(_selectedTriggerMethod);
            set => SetProperty(ref _selectedTriggerMethod, value?.Value ?? OrderTriggerMethod.Trade);
        }

        /// <summary>A trailing or guaranteed stop loss keeps the default trigger.</summary>
        public bool IsOrderTriggerMethodEnabled => !_isTrailingStopLoss && !_isGuaranteedStopLoss;

        public bool IsTrailingStopLoss
        {
            get => _isTrailingStopLoss;
            set
            {
                if (value && _isGuaranteedStopLoss)
                    return;
                if (SetProperty(ref _isTrailingStopLoss, value))
                    RaisePropertyChanged(nameof(IsOrderTriggerMethodEnabled));
            }
        }

        public bool IsGuaranteedStopLoss
        {
            get => _isGuaranteedStopLoss;
            set
            {
                if (value && (Symbol == null || !Symbol.IsGuaranteedStopLossAllowed))
                    return;
                if (!SetProperty(ref _isGuaranteedStopLoss, value))
                    return;
                if (value)
                {
                    IsTrailingStopLoss = false;
                    if (PipsValue < PipsDefaultValue)
                        PipsValue = PipsDefaultValue;
                }
                RaisePropertyChanged(nameof(PipsDefaultValue));
                RaisePropertyChanged(nameof(IsOrderTriggerMethodEnabled));
            }
        }

        public IValueViewModel<StopLossState> StopLossStateViewModel { get; }

        public ValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

        IValueViewModel<GuaranteedStopLossState> ISymbolStopLossViewModel.GuaranteedStopLossStateViewModel => GuaranteedStopLossStateViewModel;

        /// <summary>The stop loss as a trade command takes it: the distance in pips, or null when it is off.</summary>
        public RelativeStopLoss ToRelativeStopLoss() => IsEnabled
            ? new RelativeStopLoss(PipsValue, IsOrderTriggerMethodEnabled ? _selectedTriggerMethod : OrderTriggerMethod.Trade,
                                   _isTrailingStopLoss, _isGuaranteedStopLoss)
            : null;
    }
}
