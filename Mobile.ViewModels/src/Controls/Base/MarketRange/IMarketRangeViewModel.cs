/*
 * Declares the market range contract and a plain implementation of it. The implementation holds an
 * on/off flag and a pip value that its setter clamps into limits fixed at construction. Because
 * the value can never leave those limits, its Errors collection has nothing to report.
 */
using System.ComponentModel;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    /// <summary>The market range of a market order: how many pips the fill may slip from the shown price.</summary>
    public interface IMarketRangeViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        decimal Value { get; set; }

        decimal MinValue { get; }

        decimal MaxValue { get; }

        IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }
    }

    public sealed class MarketRangeViewModel : NotifyPropertyChangedBase, IMarketRangeViewModel
    {
        private bool _isEnabled;
        private decimal _value;

        /// <summary>
        /// The limits cannot change after construction, so every later clamp uses these two
        /// numbers.
        /// </summary>
        public MarketRangeViewModel(DigitsInfo digitsInfo, decimal minValue, decimal maxValue)
        {
            DigitsInfoViewModel = new ValueViewModel<DigitsInfo>(digitsInfo);
            MinValue = minValue;
            MaxValue = maxValue;
            // Written to the field directly, so the starting value bypasses the clamp and raises
            // no change notification.
            _value = minValue;
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        /// <summary>Kept within MinValue..MaxValue.</summary>
        public decimal Value
        {
            get => _value;
            // The clamp runs before the comparison. With limits 0..100, setting 150 stores 100,
            // and if 100 is already stored nothing is raised.
            set => SetProperty(ref _value, value < MinValue ? MinValue : value > MaxValue ? MaxValue : value);
        }

        public decimal MinValue { get; }

        public decimal MaxValue { get; }

        public IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        /// <summary>Stays empty: Value is kept within its limits.</summary>
        public ValidationErrors Errors { get; } = new ValidationErrors();
    }
}
