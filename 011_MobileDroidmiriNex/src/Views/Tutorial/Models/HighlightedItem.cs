/*
 * Plain data holders for tutorial highlights. HighlightedItem describes a view to frame, with
 * margins in dp and a frame image. ScreenHighlightedItem is a fixed rectangle with a frame image
 * that can test whether a point falls inside it.
 */
using Android.Views;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Tutorial.Models
{
    public class HighlightedItem
    {
        /// <summary>
        /// Item may be null. frameImageId and checkVisibility have defaults, so a caller can pass
        /// only the view and the four margins.
        /// </summary>
        public HighlightedItem([CanBeNull] View item, int marginStartInDp, int marginEndInDp, int marginTopInDp,
            int marginBottomInDp, int frameImageId = 2131166141, bool checkVisibility = true)
        {
            FrameImageId = frameImageId;
            MarginStartInDp = marginStartInDp;
            MarginEndInDp = marginEndInDp;
            MarginTopInDp = marginTopInDp;
            MarginBottomInDp = marginBottomInDp;
            CheckVisibility = checkVisibility;
            Item = item;
        }

        public int FrameImageId { get; }

        [CanBeNull]
        public View Item { get; }

        public int MarginStartInDp { get; }

        public int MarginEndInDp { get; }

        public int MarginTopInDp { get; }

        public int MarginBottomInDp { get; }

        public bool CheckVisibility { get; }
    }

    public  class ScreenHighlightedItem
    {
        public ScreenHighlightedItem(int x, int y, int width, int height, int frameImageId)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            FrameImageId = frameImageId;
        }

        public int X { get;}

        public int Y { get;}

        public int Width { get;}

        public int Height { get;}

        public int FrameImageId { get; }

        public bool Contains(float x, float y)
        {
            // Edges are inclusive: with X=10 and Width=20, x=10 and x=30 are inside but x=30.5 is
            // not. The same holds on Y with Height.
            if (X > x || X + Width < x || Y > y || Y + Height < y)
                return false;

            return true;
        }
    }
}
