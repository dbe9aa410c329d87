/*
 * Selectable option fixed to the sell side with its price caption hidden, registered under a Java
 * name for layouts.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.SellSelectableButton")]
    public sealed class SellSelectableButton : SelectableTradeButton
    {
        public SellSelectableButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        
        protected override TradeSide TradeSide => TradeSide.Sell;
        protected override bool HasPrice => false;
    }
}
