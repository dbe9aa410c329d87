/*
 * Returns a resolved Color, not a resource id. A disabled call gives the idle up/down color;
 * otherwise Buy gets the positive main attribute and Sell the negative main attribute, both
 * resolved through the view.
 */
using System;
using Android.Graphics;
using Android.Views;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    [Obsolete("to be renamed")]
    public static class TradeSideToColorResourceIdConverter
    {
        public static Color Convert(TradeSide value, View view, bool enabled = true)
        {
            // The enabled check runs before the side is read, so a disabled call returns the idle
            // color even for a side that would otherwise throw.
            if (!enabled)
            {
                return view.GetMaterialColor(Resource.Attribute.colorUpDownIdle);
            }

            switch (value)
            {
                case TradeSide.Buy:
                    return view.GetMaterialColor(Resource.Attribute.colorPositiveMain);

                case TradeSide.Sell:
                    return view.GetMaterialColor(Resource.Attribute.colorNegativeMain);

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
