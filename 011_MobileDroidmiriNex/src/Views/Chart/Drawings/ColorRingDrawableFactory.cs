/*
 * Builds a round color swatch from one color. The filled oval gets a border in a darker shade of
 * the same color and is shrunk inside a ScaleDrawable. When `selected` is true, an unscaled ring
 * in that darker shade is layered over it, so the ring shows in the gap around the smaller swatch.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings;

public class ColorRingDrawableFactory
{
    private const float ColorFoggingFactor = 0.7f;
    private const int BorderWidthInDp = 2;

    public static Drawable CreateColorRingDrawable(Color color, bool selected)
    {
        var gradientDrawable = new GradientDrawable();
        gradientDrawable.SetShape(ShapeType.Oval);
        gradientDrawable.SetColor(color.ToArgb());
        gradientDrawable.SetStroke(BorderWidthInDp.ToPixels().ToInt(), MakeFoggedColor(color));

        var scaleDrawable = new ScaleDrawable(gradientDrawable, GravityFlags.Center, 1f, 1f);
        // With scale factors of 1f, a ScaleDrawable level runs from 0 (nothing drawn) to 10000
        // (full size). Level 8000 draws the oval at 80% of its bounds, which leaves room for the
        // outer ring.
        scaleDrawable.SetLevel(8000);

        if (!selected)
        {
            return scaleDrawable;
        }

        var ringDrawable = new GradientDrawable();
        ringDrawable.SetShape(ShapeType.Oval);
        ringDrawable.SetStroke((int)BorderWidthInDp.ToPixels(), MakeFoggedColor(color));
        
        // LayerDrawable draws its layers in array order, so the ring is painted over the scaled
        // swatch.
        return new LayerDrawable(new Drawable[] {scaleDrawable, ringDrawable});
    }

    private static Color MakeFoggedColor(Color color)
    {
        // Each RGB channel is multiplied by 0.7 and alpha is kept, so 200 becomes 140. Even 255
        // only reaches 178.5, so the result always fits in a byte.
        var red = System.Convert.ToByte(color.R * ColorFoggingFactor);
        var green = System.Convert.ToByte(color.G * ColorFoggingFactor);
        var blue = System.Convert.ToByte(color.B * ColorFoggingFactor);
        var foggedColor = new Color(red, green, blue, color.A);
        
        return foggedColor;
    }
}
