/*
 * Models the take profit and stop loss of an open position on the modify position screen. The base
 * class keeps Price and PipsValue in step using the entry price, the pip size and a direction
 * sign. Subclasses supply that sign for a buy and the minimum distance. Update recomputes Profit,
 * EstimatedDistance and the validation error, then announces ProtectionPrice and IsValid; it runs
 * after every edit and must be called when the position's prices move. The stop loss adds a
 * trigger method plus trailing and guaranteed flags that exclude each other. The factory builds
 * both, taking the stop loss state from a per-symbol source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>A protection of an open position, entered as a price or as a distance in pips from the entry price.</summary>
    public interface IModifyPositionProtectionViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        decimal Price { get; set; }

        decimal PipsValue { get; set; }

        decimal PipsDefaultValue { get; }

        IValueViewModel<decimal?> BalancePercent { get; }

        IValueViewModel<decimal?> Profit { get; }

        IValueViewModel<decimal?> EstimatedDistance { get; }

        /// <summary>The price to send, or null when the protection is off.</summary>
        decimal? ProtectionPrice { get; }

        /// <summary>False while the protection is on and on the wrong side of the current price or too close to it.</summary>
        bool IsValid { get; }
    }

    public interface IModifyPositionTakeProfitViewModel : IModifyPositionProtectionViewModel
    {
    }

    public interface IModifyPositionStopLossViewModel : IModifyPositionProtectionViewModel
    {
        IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }

        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }

        bool IsOrderTriggerMethodEnabled { get; }

        bool IsTrailingStopLoss { get; set; }

        bool IsGuaranteedStopLoss { get; set; }

        IValueViewModel<StopLossState> StopLossStateViewModel { get; }

        IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }

    /// <summary>
    /// A position's protection: Price and PipsValue follow each other (pips from the entry price,
    /// on the profit side for a take profit, the loss side for a stop loss); Profit is what the
    /// position makes when it closes there. It must lie beyond the current close price by at least
    /// the symbol's minimum distance.
    /// </summary>
    public abstract class ModifyPositionProtectionViewModelBase : NotifyPropertyChangedBase, IModifyPositionProtectionViewModel
    {
        /// <summary>
        /// Entry price, side, symbol and estimated close price are read from here live on every
        /// calculation; none of them is cached.
        /// </summary>
        protected readonly IPosition Position;
        private readonly ValueViewModel<decimal?> _profit = new ValueViewModel<decimal?>();
        private readonly ValueViewModel<decimal?> _distance = new ValueViewModel<decimal?>();
        private bool _isEnabled;
        private decimal _price;
        /// <summary>
        /// The distance from the entry price in pips, positive on the protection's side. It is
        /// rounded to one decimal when derived from a price.
        /// </summary>
        private decimal _pipsValue;

        /// <summary>
        /// currentPrice is the position's existing protection. When it is null the protection stays
        /// off with price 0. Update runs either way, so Profit, distance and Errors start out
        /// consistent.
        /// </summary>
        protected ModifyPositionProtectionViewModelBase(IPosition position, decimal? currentPrice)
        {
            Position = position;
            DigitsInfoViewModel = new ValueViewModel<DigitsInfo>(position.Symbol.DigitsInfo);
            if (currentPrice != null)
            {
                _isEnabled = true;
                SetPrice(currentPrice.Value);
            }
            Update();
        }

        /// <summary>+1 when the protection of a buy lies above its entry price.</summary>
        protected abstract int DirectionForBuy { get; }

        protected abstract decimal MinDistance { get; }

        /// <summary>
        /// A stop loss on a buy gives -1 (below the entry price), and on a sell gives +1. A take
        /// profit gives the opposite signs.
        /// </summary>
        private int Direction => Position.TradeSide == TradeSide.Buy ? DirectionForBuy : -DirectionForBuy;

        /// <summary>
        /// Zero when the symbol has no digits info. Every pips conversion below checks for zero
        /// instead of dividing by it.
        /// </summary>
        private decimal PipSize => Position.Symbol.DigitsInfo?.PipSize ?? 0;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (!SetProperty(ref _isEnabled, value))
                    return;
                // Enabling with no price places the protection at the default distance from the
                // entry price. The price is kept while the protection is off, so turning it back
                // on restores it.
                if (value && _price == 0)
                    PipsValue = PipsDefaultValue;
                Update();
            }
        }

        public IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        public decimal Price
        {
            get => _price;
            set
            {
                if (value == _price)
                    return;
                SetPrice(value);
                Update();
            }
        }

        public decimal PipsValue
        {
            get => _pipsValue;
            set
            {
                if (value == _pipsValue)
                    return;
                _pipsValue = value;
                // Example: a buy take profit with entry 1.10000, pip size 0.0001 and 20 pips gives
                // 1.10200 before rounding. The typed pips value is kept, not re-derived from the
                // rounded price.
                _price = Position.Symbol.DigitsInfo.RoundPrice(Position.EntryPrice + Direction * value * PipSize);
                RaisePropertyChanged(nameof(Price));
                RaisePropertyChanged();
                Update();
            }
        }

        /// <summary>
        /// Never below 1 pip: a minimum of 5 gives 5, and a minimum of 0 gives 1.
        /// </summary>
        public decimal PipsDefaultValue => Math.Max(MinDistance, 1);

        public IValueViewModel<decimal?> BalancePercent { get; } = new ValueViewModel<decimal?>();

        public IValueViewModel<decimal?> Profit => _profit;

        public IValueViewModel<decimal?> EstimatedDistance => _distance;

        public decimal? ProtectionPrice => _isEnabled ? _price : (decimal?)null;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsValid
        {
            get
            {
                if (!_isEnabled)
                    return true;
                // Without a close price or a pip size, the side and distance cannot be checked, so
                // any positive price passes.
                var close = Position.EstimatedClosePrice;
                if (close == null || PipSize == 0)
                    return _price > 0;
                // Beyond the close price on the protection's side, by the minimum distance.
                return Direction * (_price - close.Value) / PipSize >= MinDistance && Direction * (_price - close.Value) > 0;
            }
        }

        private void SetPrice(decimal price)
        {
            _price = price;
            // Example: a buy take profit with entry 1.10000 and price 1.10255 gives 25.5 pips.
            _pipsValue = PipSize == 0 ? 0 : Math.Round(Direction * (price - Position.EntryPrice) / PipSize, 1);
            RaisePropertyChanged(nameof(Price));
            RaisePropertyChanged(nameof(PipsValue));
        }

        /// <summary>Call when the position's prices moved.</summary>
        public void Update()
        {
            // The sign comes from the trade side only, so a stop loss normally shows a negative
            // profit and a take profit a positive one.
            var sideSign = Position.TradeSide == TradeSide.Buy ? 1 : -1;
            // Example: a buy of volume 10000 with entry 1.1 and protection 1.102 gives 20 before
            // it is passed to Money.
            _profit.Value = _isEnabled ? Apps.TradeApp.Positions.PositionViewModel.Money(sideSign * (_price - Position.EntryPrice) * Position.Volume) : (decimal?)null;
            var close = Position.EstimatedClosePrice;
            // Absolute value, so a price on the wrong side still shows a distance while IsValid
            // reports it.
            _distance.Value = !_isEnabled || close == null || PipSize == 0 ? (decimal?)null : Math.Round(Math.Abs(_price - close.Value) / PipSize, 1);
            // A null entry clears the error, so a price that becomes valid again removes the
            // message.
            Errors[nameof(Price)] = IsValid ? null : $"Must be at least {MinDistance} pips beyond the current price";
            RaisePropertyChanged(nameof(ProtectionPrice));
            RaisePropertyChanged(nameof(IsValid));
        }
    }

    public sealed class ModifyPositionTakeProfitViewModel : ModifyPositionProtectionViewModelBase, IModifyPositionTakeProfitViewModel
    {
        public ModifyPositionTakeProfitViewModel(IPosition position) : base(position, position.TakeProfit)
        {
        }

        protected override int DirectionForBuy => 1;

        protected override decimal MinDistance => Position.Symbol.MinTakeProfitDistance;
    }

    public sealed class ModifyPositionStopLossViewModel : ModifyPositionProtectionViewModelBase, IModifyPositionStopLossViewModel
    {
        private OrderTriggerMethod _selectedTriggerMethod;
        private bool _isTrailingStopLoss;
        private bool _isGuaranteedStopLoss;

        public ModifyPositionStopLossViewModel(IPosition position, IValueViewModel<StopLossState> stopLossState) : base(position, position.StopLoss)
        {
            StopLossStateViewModel = stopLossState;
            // Defaults to Trade when the position carries no trigger method.
            _selectedTriggerMethod = position.StopLossTriggerMethod ?? OrderTriggerMethod.Trade;
            _isTrailingStopLoss = position.IsStopLossTrailing;
            _isGuaranteedStopLoss = position.IsGuaranteedStopLoss;
            // The guaranteed state is read from the symbol once, at construction.
            GuaranteedStopLossStateViewModel = new ValueViewModel<GuaranteedStopLossState>(
                Mobile.ViewModels.Controls.Base.StopLoss.SymbolStopLossViewModel.GuaranteedStateOf(position.Symbol));
        }

        public IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

        protected override int DirectionForBuy => -1;

        /// <summary>
        /// Switching IsGuaranteedStopLoss changes this value, which is why that setter calls Update
        /// to re-run validation.
        /// </summary>
        protected override decimal MinDistance =>
            _isGuaranteedStopLoss ? Position.Symbol.MinGuaranteedStopLossDistance : Position.Symbol.MinStopLossDistance;

        public IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => TriggerMethodOptions.All;

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get => TriggerMethodOptions.Of(_selectedTriggerMethod);
            // A null selection falls back to Trade.
            set => SetProperty(ref _selectedTriggerMethod, value?.Value ?? OrderTriggerMethod.Trade);
        }

        public bool IsOrderTriggerMethodEnabled => !_isTrailingStopLoss && !_isGuaranteedStopLoss;

        public bool IsTrailingStopLoss
        {
            get => _isTrailingStopLoss;
            set
            {
                // Trailing cannot be turned on while guaranteed is on; turning it off always goes
                // through.
                if (value && _isGuaranteedStopLoss)
                    return;
                if (SetProperty(ref _isTrailingStopLoss, value))
                    RaisePropertyChanged(nameof(IsOrderTriggerMethodEnabled));
            }
        }

        /// <summary>Only where the symbol allows it; a guaranteed stop loss cannot trail.</summary>
        public bool IsGuaranteedStopLoss
        {
            get => _isGuaranteedStopLoss;
            set
            {
                // Enabling is refused when the symbol does not allow it; disabling is never
                // blocked.
                if (value && !Position.Symbol.IsGuaranteedStopLossAllowed)
                    return;
                if (!SetProperty(ref _isGuaranteedStopLoss, value))
                    return;
                // Goes through the trailing setter so that its notifications fire as well.
                if (value)
                    IsTrailingStopLoss = false;
                RaisePropertyChanged(nameof(IsOrderTriggerMethodEnabled));
                // PipsDefaultValue is derived from MinDistance, which has just changed.
                RaisePropertyChanged(nameof(PipsDefaultValue));
                Update();
            }
        }

        public IValueViewModel<StopLossState> StopLossStateViewModel { get; }
    }

    /// <summary>Creates the protections of an open position for the modify position screen.</summary>
    public interface IModifyPositionProtectionViewModelFactory
    {
        ModifyPositionTakeProfitViewModel CreateTakeProfit(IPosition position);

        ModifyPositionStopLossViewModel CreateStopLoss(IPosition position);
    }

    [Export(typeof(IModifyPositionProtectionViewModelFactory))]
    public sealed class ModifyPositionProtectionViewModelFactory : IModifyPositionProtectionViewModelFactory
    {
        private readonly IFactory<ISymbol, IStopLossStateValueSource> _stopLossStateFactory;

        public ModifyPositionProtectionViewModelFactory(IFactory<ISymbol, IStopLossStateValueSource> stopLossStateFactory)
        {
            _stopLossStateFactory = stopLossStateFactory;
        }

        public ModifyPositionTakeProfitViewModel CreateTakeProfit(IPosition position) => new ModifyPositionTakeProfitViewModel(position);

        public ModifyPositionStopLossViewModel CreateStopLoss(IPosition position)
        {
            // When no factory was injected, or it yields no source, the state falls back to
            // FullAccess. The source's value is copied once into a new view model.
            var state = _stopLossStateFactory?.Create(position.Symbol);
            return new ModifyPositionStopLossViewModel(position, new ValueViewModel<StopLossState>(state?.Value ?? StopLossState.FullAccess));
        }
    }
}
