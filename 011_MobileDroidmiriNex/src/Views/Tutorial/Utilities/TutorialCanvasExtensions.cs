using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Views.Tutorial.Models;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
	/// <summary>
	/// Sizes in dp, converted to pixels before drawing.
	/// </summary>
	public static class TutorialCanvasExtensions
	{
		private const int MainLineWidthInDp = 4;
		private const int AuraWidthInPixelsInDp = 12;

		/// <summary>
		/// Draws each item's frame image around it: the frame's line lies on the item's edge and its aura outside.
		/// </summary>
		public static void DrawFrameAroundHighlightedItems(this Canvas canvas, IEnumerable<ScreenHighlightedItem> items, Context context)
		{
			var outset = (int)(MainLineWidthInDp + AuraWidthInPixelsInDp).ToPixels();
			foreach (var item in items)
			{
				var frame = ContextCompat.GetDrawable(context, item.FrameImageId);
				if (frame == null)
					continue;
				frame.SetBounds(item.X - outset, item.Y - outset, item.X + item.Width + outset, item.Y + item.Height + outset);
				frame.Draw(canvas);
			}
		}
	}
}
