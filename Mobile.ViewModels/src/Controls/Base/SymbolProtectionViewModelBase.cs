using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>
    /// Works out a protection's price and gross profit from its distance in pips: a take profit
    /// lies on the profit side of the base price, a stop loss on the loss side.
    /// </summary>
    public abstract class SymbolProtectionViewModelBase : NotifyPropertyChangedBase, ISymbolProtectionViewModel
    {
        private readonly Func<TradeSide> _tradeSide;
        private readonly Func<decimal?> _basePrice;
        private readonly Func<Size> _size;
        private readonly ValueViewModel<DigitsInfo> _digitsInfo = new ValueViewModel<DigitsInfo>();
        private readonly ValueViewModel<decimal?> _estimatedPrice = new ValueViewModel<decimal?>();
        private bool _isEnabled;
        private decimal _pipsValue;
        private ISymbol _symbol;

        protected SymbolProtectionViewModelBase(ISymbol symbol, Func<TradeSide> tradeSide, Func<decimal?> basePrice, Func<Size> size)
        {
            _tradeSide = tradeSide;
            _basePrice = basePrice;
            _size = size;
            SetSymbol(symbol);
        }

        /// <summary>+1 when the protection lies above the base price of a buy, -1 when below.</summary>
        protected abstract int DirectionForBuy { get; }

        protected abstract decimal MinDistance(ISymbol symbol);

        protected ISymbol Symbol => _symbol;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (SetProperty(ref _isEnabled, value))
                {
                    if (value && _pipsValue == 0)
                        PipsValue = PipsDefaultValue;
                    Recalculate();
                }
            }
        }

        public decimal PipsValue
        {
            get => _pipsValue;
            set
            {
                if (SetProperty(ref _pipsValue, value))
                    Recalculate();
            }
        }

        public decimal PipsDefaultValue => _symbol == null ? 0 : MinDistance(_symbol);

        public IValueViewModel<DigitsInfo> DigitsInfoViewModel => _digitsInfo;

        public IValueViewModel<decimal?> EstimatedPriceViewModel => _estimatedPrice;

        public IValueViewModel<string> BalancePercent { get; } = new ValueViewModel<string>();

        public string GrossProfit { get; private set; }

        public decimal? EstimatedPrice => _isEnabled ? _estimatedPrice.Value : null;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsValid => !_isEnabled || _pipsValue >= PipsDefaultValue && _pipsValue > 0;

        /// <summary>Points the protection at another symbol (the order screen's symbol selector).</summary>
        public void SetSymbol(ISymbol symbol)
        {
            _symbol = symbol;
            _digitsInfo.Value = symbol?.DigitsInfo;
            RaisePropertyChanged(nameof(PipsDefaultValue));
            Recalculate();
        }

        /// <summary>The gross profit of the size at the distance (negative: a loss) past the base price; the chart's order labels show it too.</summary>
        public static decimal GrossProfitAt(decimal distance, Size size) => distance * (size.Kind == DomainSizeKind.Stake ? size.Stake : size.Volume);

        public void Recalculate()
        {
            var basePrice = _basePrice();
            var pipSize = _symbol?.DigitsInfo?.PipSize ?? 0;
            var direction = _tradeSide() == TradeSide.Buy ? DirectionForBuy : -DirectionForBuy;
            var distance = _pipsValue * pipSize;
            _estimatedPrice.Value = basePrice == null || _symbol == null ? (decimal?)null
                : _symbol.DigitsInfo.RoundPrice(basePrice.Value + direction * distance);
            var size = _size();
            GrossProfit = size == null || basePrice == null ? null : GrossProfitAt(DirectionForBuy * distance, size).ToString("n2");
            Errors[nameof(PipsValue)] = IsValid ? null : $"Minimum distance is {PipsDefaultValue} pips";
            RaisePropertyChanged(nameof(GrossProfit));
            RaisePropertyChanged(nameof(EstimatedPrice));
            RaisePropertyChanged(nameof(IsValid));
        }
    }
}
