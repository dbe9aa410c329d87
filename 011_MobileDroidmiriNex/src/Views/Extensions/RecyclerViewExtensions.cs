/*
 * Jumps a RecyclerView to a position. If the list is already scrolling or flinging, that motion is
 * stopped before the jump is made.
 */
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class RecyclerViewExtensions
    {
        public static void ScrollToPositionForced(this RecyclerView recyclerView, int position)
        {
            if (recyclerView.ScrollState != RecyclerView.ScrollStateIdle)
            {
                recyclerView.StopScroll();
            }
            recyclerView.ScrollToPosition(position);
        }
    }
}
