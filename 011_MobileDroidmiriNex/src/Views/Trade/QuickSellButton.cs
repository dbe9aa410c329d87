/*
 * Sell-side quick trade button: its constructor sets TradeSide to Sell, which lays out the shared
 * button for selling, and it supplies the static background color attribute.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Trade
{
  [Register("ctrader.QuickSellButton")]
  public sealed class QuickSellButton : QuickTradeButton
  {
    protected override int StaticColor { get; } = 2130903302;

    public QuickSellButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
      TradeSide = TradeSide.Sell;
    }
  }
}
