/*
 * Maps a trade side to fixed integer values and resolves the first pair through a view's
 * GetMaterialColor.
 */
using System;
using Android.Graphics;
using Android.Views;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TradeSideExtensions
    {
        public static Color ToColor(this TradeSide tradeSide, View view)
        {
            // Uses the value that ToColorPositiveOrNegativeId returns for Buy or Sell.
            return view.GetMaterialColor(tradeSide.ToColorPositiveOrNegativeId());
        }

        public static int ToColorPositiveOrNegativeId(this TradeSide tradeSide)
        {
            // Each side maps to its own constant; any other side throws
            // ArgumentOutOfRangeException.
            return tradeSide switch
            {
                TradeSide.Buy  => 2130903323,
                TradeSide.Sell => 2130903302,
                _              => throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null)
            };
        }
        
        public static int ToColorOnPositiveOrNegativeId(this TradeSide tradeSide)
        {
            // This is a separate pair of constants for Buy and Sell, with the same throwing rule
            // as above.
            return tradeSide switch
            {
                TradeSide.Buy  => 2130903309,
                TradeSide.Sell => 2130903308,
                _              => throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null)
            };
        }
    }
}
