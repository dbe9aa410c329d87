/*
 * Holds a slider's value within bounds that are fixed at construction, clamping both the start
 * value and every later set.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Slider
{
    /// <summary>A value picked with a slider (and its numeric field) between MinValue and MaxValue.</summary>
    public interface ISliderViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        decimal Value { get; set; }
        decimal MinValue { get; }
        decimal MaxValue { get; }
    }

    /// <summary>Keeps Value within [MinValue, MaxValue].</summary>
    public sealed class SliderViewModel : NotifyPropertyChangedBase, ISliderViewModel
    {
        private decimal _value;

        public SliderViewModel(decimal minValue, decimal maxValue, decimal value)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            // The field is set directly, without a change notice; a start value of 12 with bounds
            // 0 and 10 begins at 10, and Math.Clamp throws if minValue exceeds maxValue.
            _value = Math.Clamp(value, minValue, maxValue);
        }

        public decimal MinValue { get; }
        public decimal MaxValue { get; }

        public decimal Value
        {
            get => _value;
            // Only the clamped value reaches SetProperty and listeners.
            set => SetProperty(ref _value, Math.Clamp(value, MinValue, MaxValue));
        }
    }
}
