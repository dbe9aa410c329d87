using Mobile.Views.Canvas;
using System;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Extensions;

public static class PorterDuffModeExtensions
{
    /// <summary>
    /// Maps seven blend modes one-to-one onto Android PorterDuff modes. Any other value throws
    /// ArgumentOutOfRangeException, so a mode added to the shared enum must also be mapped here.
    /// </summary>
    public static PorterDuff.Mode ToAndroidMode(this PorterDuffMode porterDuffMode)
    {
        return porterDuffMode switch
        {
            PorterDuffMode.Clear => PorterDuff.Mode.Clear,
            PorterDuffMode.Src => PorterDuff.Mode.Src,
            PorterDuffMode.SrcOver => PorterDuff.Mode.SrcOver,
            PorterDuffMode.SrcIn => PorterDuff.Mode.SrcIn,
            PorterDuffMode.Dst => PorterDuff.Mode.Dst,
            PorterDuffMode.DstOver => PorterDuff.Mode.DstOver,
            PorterDuffMode.DstIn => PorterDuff.Mode.DstIn,
            _ => throw new ArgumentOutOfRangeException(nameof(porterDuffMode), porterDuffMode, null)
        };
    }
}
