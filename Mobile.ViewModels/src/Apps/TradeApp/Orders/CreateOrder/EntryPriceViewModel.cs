/*
 * Holds a pending order's entry price and its derived distance. The market price is reached
 * through a delegate on every use, so DefaultPrice and Distance follow the market without a stored
 * copy. The owner calls UpdateDistance when quotes move and Reset when the symbol changes. Setting
 * Price recomputes the distance and raises Changed only on a real change.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// The entry price of a pending order; Distance is how far it lies from the market price the
    /// order is compared with, in pips. It starts at that market price.
    /// </summary>
    public sealed class EntryPriceViewModel : NotifyPropertyChangedBase, IEntryPriceViewModel
    {
        private readonly Func<decimal?> _marketPrice;
        private readonly ValueViewModel<DigitsInfo> _digitsInfo = new ValueViewModel<DigitsInfo>();
        private readonly ValueViewModel<decimal?> _distance = new ValueViewModel<decimal?>();
        private OrderTriggerMethod _selectedTriggerMethod = OrderTriggerMethod.Trade;
        private bool _hasTriggerSide;
        /// <summary>
        /// Zero means no price yet and keeps Distance empty.
        /// </summary>
        private decimal _price;

        public EntryPriceViewModel(DigitsInfo digitsInfo, Func<decimal?> marketPrice)
        {
            _marketPrice = marketPrice;
            // Digits come first because the distance divides by their pip size.
            SetDigitsInfo(digitsInfo);
            // Starts at the market price, or at 0 when there is none.
            _price = DefaultPrice;
            UpdateDistance();
        }

        public decimal Price
        {
            get => _price;
            set
            {
                // Changed fires only on a real change, and after Distance is updated.
                if (SetProperty(ref _price, value))
                {
                    UpdateDistance();
                    Changed?.Invoke();
                }
            }
        }

        public decimal DefaultPrice => _marketPrice() ?? 0;

        public decimal PipSize => _digitsInfo.Value?.PipSize ?? 0;

        public IValueViewModel<DigitsInfo> DigitsInfoViewModel => _digitsInfo;

        public IValueViewModel<decimal?> Distance => _distance;

        public IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => TriggerMethodOptions.All;

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get => TriggerMethodOptions.Of(_selectedTriggerMethod);
            // A null option falls back to Trade.
            set => SetProperty(ref _selectedTriggerMethod, value?.Value ?? OrderTriggerMethod.Trade);
        }

        public bool HasTriggerSide
        {
            get => _hasTriggerSide;
            set => SetProperty(ref _hasTriggerSide, value);
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public event Action Changed;

        public void SetDigitsInfo(DigitsInfo digitsInfo)
        {
            _digitsInfo.Value = digitsInfo;
            RaisePropertyChanged(nameof(PipSize));
        }

        /// <summary>Starts again from the market price (another symbol was chosen).</summary>
        public void Reset()
        {
            RaisePropertyChanged(nameof(DefaultPrice));
            // If the market price equals the current price, Price stays the same and Changed does
            // not fire.
            Price = DefaultPrice;
        }

        /// <summary>Call when the market price moved.</summary>
        public void UpdateDistance()
        {
            var market = _marketPrice();
            // Null when the market price, pip size or entry price is missing. Price 1.1050 against
            // market 1.1000 with pip 0.0001 gives 50.0; a price below market gives a negative
            // value.
            _distance.Value = market == null || PipSize == 0 || _price == 0 ? (decimal?)null : Math.Round((_price - market.Value) / PipSize, 1);
            // DefaultPrice comes from the delegate, so it is announced each time the market may
            // have moved.
            RaisePropertyChanged(nameof(DefaultPrice));
        }
    }
}
