/*
 * Maps a shader tile mode one-to-one onto Android's Shader.TileMode; any value other than Clamp,
 * Mirror or Repeat throws.
 */
using Mobile.Views.Canvas;
using System;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Extensions;

public static class ShaderTileModeExtensions
{
    public static Shader.TileMode ToAndroidMode(this ShaderTileMode shaderTileMode)
    {
        return shaderTileMode switch
        {
            ShaderTileMode.Clamp => Shader.TileMode.Clamp,
            ShaderTileMode.Mirror => Shader.TileMode.Mirror,
            ShaderTileMode.Repeat => Shader.TileMode.Repeat,
            _ => throw new ArgumentOutOfRangeException(nameof(shaderTileMode), shaderTileMode, null)
        };
    }
}
