/*
 * Returns a Color with the same red, green and blue but a new alpha.
 */
using Core.Framework.Extension.System;

namespace Core.Framework.Extension.Extensions
{
    public static class ColorExtensions
    {
        public static Color WithAlpha(this Color color, byte alpha) => Color.FromArgb(alpha, color.R, color.G, color.B);
    }
}
