/*
 * Abstract selectable buy or sell option: a frame holding an inner MaterialButton and two
 * captions. A click on the enabled inner button marks it selected and raises IsSelectedChanged.
 * Subclasses supply the side and whether the price caption shows, and the constructor reads both
 * before the subclass constructor body runs. Selection, enabled state and side drive the caption
 * style, the inner background and the stroke through UpdateInternalButton. That method runs at
 * attach and on each selection or enabled change. Quote only feeds the price caption.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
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
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class SelectableTradeButton : FrameLayout, IEnableControl
    {
        private const int LayoutId = Resource.Layout.selectable_trade_button;

        private bool _isSelected;
        private Quote? _quote;

        protected abstract TradeSide TradeSide { get; }
        protected abstract bool HasPrice { get; }

        [UsedImplicitly]
        public event EventHandler IsSelectedChanged;

        protected SelectableTradeButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(LayoutId, this, true);

            // HasPrice is not read again after this, so the caption's visibility is fixed here.
            CurrentSpotPriceTextView.Visibility = HasPrice ? ViewStates.Visible : ViewStates.Gone;
            TradeSideTextView.Text = TradeSide.ToLocalizedString();
            _isSelected = false;
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // An equal value returns early, so IsSelectedChanged fires only on a real change.
                if (IsSelected.Equals(value))
                {
                    return;
                }

                _isSelected = value;
                UpdateInternalButton();
                IsSelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Quote? Quote
        {
            get => _quote;
            set
            {
                // A quote equal to the current one skips the caption update.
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

        /// <summary>
        /// These children are looked up on each access, not cached.
        /// </summary>
        private MaterialButton InternalButton => FindViewById<MaterialButton>(Resource.Id.buySellInnerButton);
        private TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.buySellPriceCaption);
        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.buySellOperationCaption);

        private void UpdateInternalButton()
        {
            // The converter gets true when the button is selected or enabled, so a selected button
            // keeps that caption style even while disabled.
            SetTextViewsTheme(TradeSideToTextColorConverter.ConvertStatic(TradeSide, IsSelected || Enabled));
            // When selected, the fill is transparent and the stroke takes the side's color
            // attribute; when unselected, the fill is the disabled background color and the stroke
            // is transparent.
            InternalButton.NotNull().SetBackgroundColor(IsSelected ? Color.Transparent : ButtonColor.GetDisabledButtonBackgroundColor(this));
            InternalButton.StrokeColor = IsSelected
                ? ColorStateList.ValueOf(this.GetMaterialColor(TradeSide == TradeSide.Buy ? Resource.Attribute.BuyButtonColor : Resource.Attribute.SellButtonColor))
                : ColorStateList.ValueOf(Color.Transparent);
        }

        private void OnClick(object? sender, EventArgs e)
        {
            if (Enabled)
            {
                // A click only selects; deselection comes only from the IsSelected setter being
                // called from outside.
                IsSelected = true;
            }
        }

        private void OnEnabledChanged()
        {
            InternalButton.Enabled = Enabled;
            UpdateInternalButton();
        }

        private void SetTextViewsTheme(int resId)
        {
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
            // The constructor never applies these styles, so the first styling happens here.
            UpdateInternalButton();
            // The handler is added at attach and removed at detach, so a reattach does not add a
            // second one.
            InternalButton.Click += OnClick;
        }

        protected override void OnDetachedFromWindow()
        {
            InternalButton.Click -= OnClick;
            base.OnDetachedFromWindow();
        }
    }
}
