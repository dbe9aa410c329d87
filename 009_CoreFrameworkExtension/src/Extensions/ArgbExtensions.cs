/*
 * Passes a new alpha, with the colour's own red, green and blue, to Argb.From.
 */
using Core.Framework.Extension.System;

namespace Core.Framework.Extension.Extensions
{
    public static class ArgbExtensions
    {
        public static Argb WithAlpha(this Argb argb, byte alpha) => Argb.From(alpha, argb.R, argb.G, argb.B);
    }
}
