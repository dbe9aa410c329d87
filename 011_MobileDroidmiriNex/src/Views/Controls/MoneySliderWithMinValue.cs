/*
 * Maps a decimal money amount onto an Android SeekBar whose native range is fixed at 5000 steps,
 * between nullable minimum and maximum bounds. Setting Value, MinValue, MaxValue or the currency
 * digits forces the native maximum to 5000 and moves the thumb through TrySetProgress. User drags
 * come back through OnProgressChanged, which turns the step into a rounded amount and raises
 * ValueChanged. The amount last set from code is kept as a reference value, along with the step it
 * maps to, so moving the thumb back to that step restores the exact amount.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.MoneySliderWithMinValue")]
    public class MoneySliderWithMinValue : SeekBar
    {
        /// <summary>
        /// Number of native steps; amounts are spread linearly across them.
        /// </summary>
        private const int MaxSliderValue = 5000;
        private int _currencyDigits;
        private decimal? _maxValue;
        private decimal? _minValue;
        private decimal _value;
        /// <summary>
        /// Last amount assigned through Value; user drags change only _value, so this stays the
        /// reference for the initial slider position.
        /// </summary>
        private decimal _initialValue;
        /// <summary>
        /// Step computed from _initialValue; TrySetProgress moves the thumb only when this changes.
        /// </summary>
        private int _initialSliderPosition;


        protected MoneySliderWithMinValue(IntPtr intPtr, Android.Runtime.JniHandleOwnership jniHandleOwnership)
            : base(intPtr, jniHandleOwnership) { }


        public MoneySliderWithMinValue(Context context, IAttributeSet attrs)
            : base(context, attrs) { }


        public decimal Value
        {
            get => _value;
            [UsedImplicitly]
            set
            {
                if (_value == value)
                {
                    return;
                }

                _initialValue = value;
                _value = value;

                TrySetProgress();
            }
        }

        public decimal? MinValue
        {
            get => _minValue;
            [UsedImplicitly]
            set
            {
                if (_minValue == value)
                {
                    return;
                }

                _minValue = value;
                UpdateNativeMaxValueIfNeeded();
                TrySetProgress();
            }
        }

        public decimal? MaxValue
        {
            get => _maxValue;
            [UsedImplicitly]
            set
            {
                if (_maxValue == value)
                {
                    return;
                }

                _maxValue = value;
                UpdateNativeMaxValueIfNeeded();
                TrySetProgress();
            }
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        public void SetCurrencyDigits(int value)
        {
            _currencyDigits = value;

            UpdateNativeMaxValueIfNeeded();
            TrySetProgress();
        }


        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Subscribed only while attached and removed again in OnDetachedFromWindow, so each
            // attach is paired with one removal.
            ProgressChanged += OnProgressChanged;
        }

        protected override void OnDetachedFromWindow()
        {
            ProgressChanged -= OnProgressChanged;

            base.OnDetachedFromWindow();
        }


        private void OnProgressChanged(object _, ProgressChangedEventArgs progressChangedEventArgs)
        {
            var maxSliderValue = MaxSliderValue;

            // Progress changes made from code, and changes made while either bound is unset, leave
            // _value untouched and raise nothing.
            if (!progressChangedEventArgs.FromUser || !MaxValue.HasValue || !MinValue.HasValue)
            {
                return;
            }

            // Snapping back to the reference step avoids rounding drift: with bounds 100–600 and a
            // reference of 350.37 the step is 2503, but converting 2503 back would give 350.30.
            if (Progress == _initialSliderPosition)
            {
                _value = _initialValue;
            }
            else
            {
                // Each step is worth (Max − Min) / 5000: with bounds 100–600 and 2 currency
                // digits, step 2500 gives 2500 × 0.1 + 100 = 350.00.
                _value = Math.Round(Progress * ((MaxValue - MinValue) / maxSliderValue).NotNull() + MinValue.Value, _currencyDigits);
            }

            ValueChanged.Raise(this);
        }

        private void UpdateNativeMaxValueIfNeeded()
        {
            if (Max != MaxSliderValue)
            {
                Max = MaxSliderValue;
            }
        }

        private void TrySetProgress()
        {
            var maxSliderValue = MaxSliderValue;

            // If either bound is null the lifted comparison is false, so this branch only catches
            // two set bounds in the wrong order.
            if (MinValue > MaxValue)
            {
                _logger.Info($"Min value: {MinValue}, Max value: {MaxValue}");
                _logger.Error("Can't update max because max < min.");
                return;
            }

            if (!MaxValue.HasValue || !MinValue.HasValue)
            {
                return;
            }

            // A zero value, zero maximum or empty range puts the thumb at the start without computing a position.
            if (_value == 0 || MaxValue == 0 || MaxValue == MinValue)
            {
                Progress = 0;
                return;
            }

            // The range is non-zero here because equal bounds returned above. This is the inverse
            // of the mapping in OnProgressChanged, truncated to int: 350 within 100–600 gives 250
            // × 5000 / 500 = 2500.
            var progress = (int)((_initialValue - MinValue) * maxSliderValue / (MaxValue - MinValue)).Value;

            if (_initialSliderPosition != progress)
            {
                _initialSliderPosition = progress;
                // The thumb follows _value, the current amount, while the check above is keyed on
                // the reference amount.
                Progress = (int)((_value - MinValue) * maxSliderValue / (MaxValue - MinValue)).Value;
            }
        }


        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MoneySliderWithMinValue));
    }
}
