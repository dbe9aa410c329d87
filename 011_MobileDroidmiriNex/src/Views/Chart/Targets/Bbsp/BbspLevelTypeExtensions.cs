/*
 * Maps a BBSP level type to the fill colour its label is drawn with, reading a colour resource for
 * Crucial and theme attributes for the other types.
 */
using System;
using Android.Graphics;
using Android.Views;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    public static class BbspLevelTypeExtensions
    {
        public static Color ToColor(this BbspLevelType levelType, View view)
        {
            switch (levelType)
            {
                case BbspLevelType.Crucial:
                    return view.GetColorById(Resource.Color.cross_hair);
                case BbspLevelType.Entry:
                    return view.GetMaterialColor(Resource.Attribute.aColorSecondary);
                // Support, Stop and Resistance all resolve to the theme's error colour.
                case BbspLevelType.Support:
                case BbspLevelType.Stop:
                    return view.GetMaterialColor(Resource.Attribute.aColorError);
                case BbspLevelType.Resistance:
                    return view.GetMaterialColor(Resource.Attribute.aColorError);
                // Any value outside the five listed types throws instead of falling back to a
                // colour.
                default:
                    throw new ArgumentOutOfRangeException(nameof(levelType), levelType, null);
            }
        }
    }
}
