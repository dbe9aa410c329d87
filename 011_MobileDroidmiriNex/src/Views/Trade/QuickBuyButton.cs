/*
 * Buy-side quick trade button: its constructor sets TradeSide to Buy, which lays out the shared
 * button for buying, and it supplies the static background color attribute.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Trade
{
  [Register("ctrader.QuickBuyButton")]
  public sealed class QuickBuyButton : QuickTradeButton
  {
    protected override int StaticColor { get; } = 2130903323;

    public QuickBuyButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
      TradeSide = TradeSide.Buy;
    }
  }
}
