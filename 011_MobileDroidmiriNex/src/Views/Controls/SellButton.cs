/*
 * A trade button fixed to the sell side, built on TradeButton, which reads TradeSide.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;
using AppContext = Android.Content.Context;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.SellButton")]
    public sealed class SellButton : TradeButton
    {
        #region Constructors

        public SellButton(AppContext context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The only difference from the base button is this fixed side.
        /// </summary>
        protected override TradeSide TradeSide => TradeSide.Sell;

        #endregion
    }
}
