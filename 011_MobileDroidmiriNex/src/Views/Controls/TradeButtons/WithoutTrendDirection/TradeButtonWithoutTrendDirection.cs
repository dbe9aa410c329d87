/*
 * Draws a buy or sell trade button whose label, price text and colors follow three inputs: trade
 * side, tap-trade mode and enabled state. Each setter stores its value and refreshes what depends
 * on it. UpdateColors recomputes the background, stroke and text colors together, and it also runs
 * when the view is attached to a window. Touches on the inner Material button are exposed through
 * CustomTouch, and child views are looked up by id on every access.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Button;
using JetBrains.Annotations;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Services;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection
{
    [Register("mirinex.TradeButtonWithoutTrendDirection")]
    public sealed class TradeButtonWithoutTrendDirection : FrameLayout, ICustomTouchEvent
    {
        private const int LayoutResource = Resource.Layout.trade_button_without_trend_direction;

        private Quote? _quote;
        private TapTradeMode _tapTradeMode;
        private TradeSide _tradeSide;

        public TradeButtonWithoutTrendDirection(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Inflates the layout into this FrameLayout; the child lookups below only find their
            // views after this call.
            LayoutInflater.From(context).Inflate(LayoutResource, this, true);
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;

            [UsedImplicitly]
            set
            {
                _tradeSide = value;
                // The label is Buy for the Buy side and Sell for any other value; colors are
                // refreshed even when the side did not change.
                TradeSideTextView.Text = TradeSide == TradeSide.Buy
                    ? Mobile.LocalizedStrings.MobileStrings.Buy
                    : Mobile.LocalizedStrings.MobileStrings.Sell;

                UpdateColors();
            }
        }

        public Quote? Quote
        {
            get => _quote;

            [UsedImplicitly]
            set
            {
                // Returns early when the new quote equals the current one, so repeated identical
                // quotes leave the text untouched.
                if (Quote.Equals(value))
                    return;

                _quote = value;
                // The formatted quote is set as Spannable text, which keeps any styling spans the
                // converter returns.
                CurrentSpotPriceTextView.SetText(
                    QuoteToFormattedStringConverter.Instance.Convert(Quote),
                    TextView.BufferType.Spannable);
            }
        }

        public TapTradeMode TapTradeMode
        {
            get => _tapTradeMode;

            [UsedImplicitly]
            set
            {
                if (_tapTradeMode == value)
                    return;

                _tapTradeMode = value;
                UpdateColors();
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;

            set
            {
                base.Enabled = value;
                // The inner button is enabled in step with this frame, and the colors then switch
                // between accent and disabled values.
                MaterialButton.Enabled = value;
                UpdateColors();
            }
        }

        public event EventHandler<Android.Views.View.TouchEventArgs> CustomTouch
        {
            add
            {
                MaterialButton.Touch += value;
            }
            remove
            {
                MaterialButton.Touch -= value;
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            UpdateColors();
        }

        private void UpdateColors()
        {
            var isInstantTapMode = TapTradeMode == TapTradeMode.Instant;
            MaterialButton.SetBackgroundColor(GetButtonBackgroundColor(Enabled, isInstantTapMode,
                TradeSide));
            MaterialButton.StrokeColor = ColorStateList.ValueOf(GetButtonStrokeColor(Enabled, TradeSide));

            var textColorResourceId = GetTextColorResource();
            TradeSideTextView.SetTextColor(textColorResourceId);
            CurrentSpotPriceTextView.SetTextColor(textColorResourceId);
        }

        /// <summary>
        /// If disabled, the disabled color is used whatever the mode; if enabled outside Instant
        /// mode, the fill is transparent and only the accent stroke shows; if enabled in Instant
        /// mode, the fill is the side's accent.
        /// </summary>
        private Color GetButtonBackgroundColor(bool isEnabled, bool isInstantTapMode, TradeSide tradeSide)
        {
            if (!isEnabled)
            {
                return ButtonColor.GetDisabledButtonBackgroundColor(this);
            }

            if (!isInstantTapMode)
            {
                return Color.Transparent;
            }

            return GetPositiveOrNegativeAccent(tradeSide);
        }

        /// <summary>
        /// The stroke uses the side's accent when enabled, and otherwise the same disabled color as
        /// the background, so a disabled button looks uniform.
        /// </summary>
        private Color GetButtonStrokeColor(bool isEnabled, TradeSide tradeSide)
        {
            if (isEnabled)
                return GetPositiveOrNegativeAccent(tradeSide);
            return ButtonColor.GetDisabledButtonBackgroundColor(this);
        }

        /// <summary>
        /// Buy maps to the positive accent theme attribute and any other side to the negative one.
        /// </summary>
        private Color GetPositiveOrNegativeAccent(TradeSide tradeSide)
        {
            return tradeSide == TradeSide.Buy
                ? this.GetMaterialColor(Resource.Attribute.colorPositiveAccent)
                : this.GetMaterialColor(Resource.Attribute.colorNegativeAccent);
        }

        /// <summary>
        /// Returns a Color rather than a resource id: white in Instant mode, where the fill is the
        /// accent, even when disabled; otherwise the converter's color for the side and enabled
        /// state.
        /// </summary>
        private Color GetTextColorResource()
        {
            return TapTradeMode != TapTradeMode.Instant
                ? TradeSideToColorResourceIdConverter.Convert(TradeSide, this, Enabled)
                : Color.White;
        }

        private MaterialButton MaterialButton
        {
            get => FindViewById<MaterialButton>(Resource.Id.materialButton);
        }

        private TextView CurrentSpotPriceTextView 
        {
            get => FindViewById<TextView>(Resource.Id.currentSpotPriceTextView);
        }

        private TextView TradeSideTextView
        {
            get => FindViewById<TextView>(Resource.Id.tradeSideTextView);
        }
    }
}
