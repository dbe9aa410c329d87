/*
 * Turns a highlighted item's view into a screen rectangle for a highlight frame, moved and resized
 * by the item's dp margins, or returns null when the item can't be placed.
 */
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Tutorial.Models;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class HighlightedItemExtensions
    {
        public static ScreenHighlightedItem ToScreenHighlightedItem(this HighlightedItem highlightedItem, Context context)
        {
            if (!(highlightedItem.Item is View item))
            {
                return null;
            }

            var locations = new int[2];
            item.GetLocationOnScreen(locations);

            // A location that is zero or negative on both axes counts as not placed and gives no
            // rectangle.
            if (locations[0] <= 0 && locations[1] <= 0)
            {
                return null;
            }

            var statusBarHeight = TutorialUtils.GetStatusBarHeight(context);

            int viewX = locations[0] + highlightedItem.MarginStartInDp.DpToPx();
            // Y is moved up by the status bar height. For example, screen Y 300 with a 72 px
            // status bar and a top margin that converts to 8 px gives 300 - 72 + 8 = 236.
            int viewY = locations[1] - statusBarHeight + highlightedItem.MarginTopInDp.DpToPx();
            // Both opposing margins are subtracted from the size. A positive margin pulls the
            // frame inside the view, and a negative one grows it past the view's edges.
            int viewWidth = item.Width - highlightedItem.MarginStartInDp.DpToPx() - highlightedItem.MarginEndInDp.DpToPx();
            int viewHeight = item.Height - highlightedItem.MarginTopInDp.DpToPx() - highlightedItem.MarginBottomInDp.DpToPx();

            return new ScreenHighlightedItem(viewX, viewY, viewWidth, viewHeight, highlightedItem.FrameImageId);
        }
    }
}
