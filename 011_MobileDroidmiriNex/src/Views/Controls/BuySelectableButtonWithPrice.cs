/*
 * Fixes the selectable trade button's side to Buy and turns its price on; everything else comes
 * from SelectableTradeButton.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.BuySelectableButtonWithPrice")]
	public sealed class BuySelectableButtonWithPrice : SelectableTradeButton
	{
		protected override TradeSide TradeSide => TradeSide.Buy;

		protected override bool HasPrice => true;

		public BuySelectableButtonWithPrice(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
	}
}
