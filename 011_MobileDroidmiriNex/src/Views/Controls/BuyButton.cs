/*
 * Trade button fixed to the buy side, registered under a Java name for layouts; all behavior comes
 * from TradeButton.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.BuyButton")]
    public class BuyButton : TradeButton
    {
        public BuyButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override TradeSide TradeSide => TradeSide.Buy;
    }
}
