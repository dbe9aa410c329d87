/*
 * A selectable trade button for the sell side that shows a price; the two overrides configure
 * behavior inherited from SelectableTradeButton.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader." + nameof(SellSelectableButtonWithPrice))]
    public sealed class SellSelectableButtonWithPrice : SelectableTradeButton
    {
        public SellSelectableButtonWithPrice(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override TradeSide TradeSide => TradeSide.Sell;

        protected override bool HasPrice => true;
    }
}
