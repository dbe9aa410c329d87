using Core.Framework.Extension.System;

namespace Mobile.Views.Canvas
{
    /// <summary>A color filter of a paint: the color and how it blends; the default is no filter.</summary>
    public readonly record struct ColorFilterSettings(Argb Color, PorterDuffMode Mode)
    {
        public bool IsEmpty => Equals(default(ColorFilterSettings));
    }
}
