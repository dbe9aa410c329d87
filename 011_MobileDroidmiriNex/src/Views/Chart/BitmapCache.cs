/*
 * Turns vector drawable resources into bitmaps and keeps each one in a static map keyed by
 * resource id, so later requests for the same id return the same bitmap without drawing it again.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public static class BitmapCache
	{
		private static readonly Dictionary<int, Bitmap> _cache = new Dictionary<int, Bitmap>();

		public static Bitmap GetByVectorResourceId(Context context, int resourceId)
		{
			if (_cache.TryGetValue(resourceId, out var bitmap))
				return bitmap;

			// On a miss the drawable is drawn into a bitmap once. On later hits for that id the
			// context passed in is not used.
			var newBitmapFromVector = GetBitmapFromVector(context, resourceId);
			_cache.Add(resourceId, newBitmapFromVector);

			return newBitmapFromVector;
		}

		private static Bitmap GetBitmapFromVector(Context context, int resourceId)
		{
			var drawable = ContextCompat.GetDrawable(context, resourceId);
			var bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Argb8888);

			var canvas = new Canvas(bitmap);
			drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
			drawable.Draw(canvas);

			return bitmap;
		}
	}
}
