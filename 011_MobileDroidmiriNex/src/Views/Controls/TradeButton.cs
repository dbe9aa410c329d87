/*
 * Abstract buy or sell button: a frame wrapping an inner MaterialButton and three captions for
 * side, price and trend symbol. A click on the inner button is forwarded as a click of this frame.
 * The subclass supplies the side, and the constructor reads it to place the trend caption and set
 * the side text. Trend and enabled state feed UpdateInternalButton, which sets the caption style
 * and stroke color. It runs at attach and on each trend or enabled change, while Quote only
 * updates the price caption.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Button;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class TradeButton : FrameLayout, IEnableControl
    {
        private const int LayoutResource = Resource.Layout.trade_button;

        private Quote? _quote;
        private TrendDirection _trendDirection;

        protected abstract TradeSide TradeSide { get; }

        protected TradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(LayoutResource, this, true);
            ((LayoutParams)TrendDirectionTextView.NotNull().LayoutParameters!).Gravity = (TradeSide == TradeSide.Sell ? GravityFlags.Right : GravityFlags.Left) | GravityFlags.Top;
            TradeSideTextView.Text = TradeSide.ToLocalizedString();
        }

        public TrendDirection TrendDirection
        {
            get => _trendDirection;
            set
            {
                // There is no equality check, so setting the same trend still restyles the button.
                _trendDirection = value;
                OnTrendDirectionChanged();
            }
        }

        public Quote? Quote
        {
            get => _quote;
            set
            {
                if (Quote.Equals(value))
                {
                    return;
                }

                _quote = value;
                OnQuoteChanged();
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                // The base state is set first so that UpdateInternalButton reads the new value.
                base.Enabled = value;
                OnEnabledChanged();
            }
        }

        private MaterialButton InternalButton => FindViewById<MaterialButton>(Resource.Id.buyButton);
        private TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.priceTextView);
        private TextView TrendDirectionTextView => FindViewById<TextView>(Resource.Id.directionTextView);
        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private void OnEnabledChanged()
        {
            InternalButton.Enabled = Enabled;
            UpdateInternalButton();
        }

        private void OnTrendDirectionChanged()
        {
            UpdateInternalButton();
            TrendDirectionTextView.Text = TrendDirectionToSymbolConverter.Instance.Convert(TrendDirection);
        }

        private void UpdateInternalButton()
        {
            var isEnabled = Enabled;
            // The caption style depends on trend and enabled state together.
            SetTextViewsTheme(TrendDirectionToThemeConverter.Convert(TrendDirection, isEnabled));

            // When enabled, an Up trend uses the sell color attribute and any other trend the buy
            // color attribute; when disabled, the stroke uses the neutral stroke attribute.
            InternalButton.StrokeColor = ColorStateList.ValueOf(this.GetMaterialColor(isEnabled
                ? TrendDirection != TrendDirection.Up
                    ? Resource.Attribute.BuyButtonColor
                    : Resource.Attribute.SellButtonColor
                : Resource.Attribute.ButtonStrokeColor));
        }

        private void SetTextViewsTheme(int resId)
        {
            TrendDirectionTextView.SetTextAppearanceCompat(Context, resId);
            CurrentSpotPriceTextView.SetTextAppearanceCompat(Context, resId);
            TradeSideTextView.SetTextAppearanceCompat(Context, resId);
        }

        private void OnQuoteChanged()
        {
            CurrentSpotPriceTextView.SetText(Converters.QuoteToFormattedStringConverter.Instance.Convert(Quote), TextView.BufferType.Spannable);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            UpdateInternalButton();
            // The handler is added at each attach and removed at detach, keeping exactly one
            // handler while attached.
            InternalButton.Click += OnClick;
        }

        private void OnClick(object? sender, EventArgs e)
        {
            // Forwarding lets click listeners set on this frame fire when the inner button is
            // tapped.
            PerformClick();
        }

        protected override void OnDetachedFromWindow()
        {
            InternalButton.Click -= OnClick;
            base.OnDetachedFromWindow();
        }
    }
}
