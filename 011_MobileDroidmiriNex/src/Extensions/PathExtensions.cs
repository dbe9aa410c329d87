/*
 * Adds MoveTo and LineTo overloads that take PixelCoordinates and convert X and Y with the ToFloat
 * overload matching their type.
 */
using Common.Domain.Geometry;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Extensions;

public static class PathExtensions
{
    public static void MoveTo(this Path linePath, PixelCoordinates pixelCoordinates)
    {
        linePath.MoveTo(pixelCoordinates.X.ToFloat(), pixelCoordinates.Y.ToFloat());
    }
    public static void LineTo(this Path linePath, PixelCoordinates pixelCoordinates)
    {
        linePath.LineTo(pixelCoordinates.X.ToFloat(), pixelCoordinates.Y.ToFloat());
    }
}
