/*
 * Makes a selectable trade button that is fixed to the buy side and reports that it has no price.
 * All other behaviour comes from SelectableTradeButton.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.BuySelectableButton")]
    public sealed class BuySelectableButton : SelectableTradeButton
    {
        public BuySelectableButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override TradeSide TradeSide => TradeSide.Buy;

        protected override bool HasPrice => false;
    }
}
