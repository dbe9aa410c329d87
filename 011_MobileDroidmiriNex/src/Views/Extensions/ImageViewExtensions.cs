/*
 * Sets an ImageView's drawable from a resource id and tints its image with a single color. The
 * color can be given as an Argb value, an Android Color or a color resource id.
 */
using Android.Widget;
using AndroidX.Core.Content;
using Android.Graphics;
using AndroidX.Core.Widget;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ImageViewExtensions
    {
        public static void SetImageDrawableById(this ImageView imageView, int resourceId)
        {
            // The drawable is resolved against the view's own context, so it follows that
            // context's theme.
            var drawable = ContextCompat.GetDrawable(imageView.Context, resourceId);
            imageView.SetImageDrawable(drawable);
        }

        public static void SetTint(this ImageView imageView, Argb argb)
        {
            // ColorStateList.ValueOf builds a list with one color, so the tint is the same in
            // every view state.
            ImageViewCompat.SetImageTintList(imageView, Android.Content.Res.ColorStateList.ValueOf(argb.ToAndroidColor()));
        }

        public static void SetTint(this ImageView imageView, Color color)
        {
            ImageViewCompat.SetImageTintList(imageView, Android.Content.Res.ColorStateList.ValueOf(color));
        }

        public static void SetTintByColorId(this ImageView imageView, int colorId)
        {
            // GetColorById turns the resource id into a color value through the view.
            ImageViewCompat.SetImageTintList(imageView,
                Android.Content.Res.ColorStateList.ValueOf(imageView.GetColorById(colorId)));
        }
    }
}
