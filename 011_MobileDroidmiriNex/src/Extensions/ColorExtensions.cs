/*
 * Converts colours between Android and the platform-independent Argb and Color types. It also
 * resolves colours from resources and theme attributes, and sets alpha from an opacity percentage.
 */
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using Core.Framework.Extension.System;
using Google.Android.Material.Color;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>The theme's error colour (colorError), as the size field's error line shows it.</summary>
        public static Color GetErrorColorDependingOnApi(this Android.Content.Context context) =>
            new Color(MaterialColors.GetColor(context, Resource.Attribute.colorError, 0));

        public static Color ToAndroidColor(this Argb argb)
        {
            // Android's constructor takes red, green, blue and then alpha.
            return new Color(argb.R, argb.G, argb.B, argb.A);
        }

        /// <summary>The platform-independent colour as Android's (same channels).</summary>
        public static Color ToAndroidColor(this global::Core.Framework.Extension.System.Color color) => new Color(color.R, color.G, color.B, color.A);

        public static Argb AsArgb(this Color color)
        {
            // Argb.From takes alpha first, unlike the Android constructor above.
            return Argb.From(color.A, color.R, color.G, color.B);
        }

        public static Color ColorFromResourceId(this int resourceId)
        {
            // Resolves the colour against the application context, not an activity's theme.
            return new Color(ContextCompat.GetColor(Application.Context, resourceId));
        }

        public static Color GetMaterialColor(int colorAttributeResId)
        {
            // Falls back to 0 if the application theme cannot resolve the attribute.
            return new Color(MaterialColors.GetColor(Application.Context, colorAttributeResId, 0));
        }

        public static Color AddHalfTransparency(this Color color)
        {
            return color.AddTransparency(50);
        }

        /// <summary>
        /// Replaces the alpha channel and keeps red, green and blue.
        /// </summary>
        public static Color AddTransparency(this Color originalColor, byte opacityPercent)
        {
            var color = originalColor;

            color.A = opacityPercent.ToAlpha();

            return color;
        }

        private static byte ToAlpha(this byte opacityPercent)
        {
            // Integer division: 50% gives 255*50/100 = 127, and 100% gives 255. A percentage above
            // 100 overflows the byte and throws OverflowException.
            return checked((byte)(255 * opacityPercent / 100));
        }
    }
}
