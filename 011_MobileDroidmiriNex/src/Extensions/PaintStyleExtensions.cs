/*
 * Maps the shared FillType enum to Android's Paint.Style one-to-one; any other value throws
 * ArgumentOutOfRangeException.
 */
using System;
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintStyleExtensions
    {
        public static Paint.Style ToAndroidPaintStyle(this FillType fillType)
        {
            return fillType switch
            {
                FillType.Fill => Paint.Style.Fill,
                FillType.FillAndStroke => Paint.Style.FillAndStroke,
                FillType.Stroke => Paint.Style.Stroke,
                _ => throw new ArgumentOutOfRangeException(nameof(fillType), fillType, null)
            };
        }
    }
}
