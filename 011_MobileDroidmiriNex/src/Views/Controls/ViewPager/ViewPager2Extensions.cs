/*
 * Makes a ViewPager2 harder to start dragging by raising the touch slop of its internal
 * RecyclerView. The private Java fields are read and written through reflection, and a missing
 * field makes GetDeclaredField throw.
 */
using Java.Lang;
using Java.Lang.Reflect;
using AndroidX.ViewPager2.Widget;
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public static class ViewPager2Extensions
    {
        public static void ReduceDragSensitivity(this ViewPager2 viewPager2)
        {
            var recyclerView = Class.FromType(typeof(ViewPager2)).GetDeclaredField("mRecyclerView");
            recyclerView.Accessible = true;
            var recyclerViewField = recyclerView.Get(viewPager2) as AndroidX.RecyclerView.Widget.RecyclerView;

            var touchSlop = Class.FromType(typeof(AndroidX.RecyclerView.Widget.RecyclerView)).GetDeclaredField("mTouchSlop");
            touchSlop.Accessible = true;
            var touchSlopValue = touchSlop.Get(recyclerViewField) as Java.Lang.Integer;
            // The current slop is multiplied by 8, so a slop of 16 px becomes 128 px.
            touchSlop.Set(recyclerViewField, touchSlopValue.IntValue() * 8);
        }
    }
}
