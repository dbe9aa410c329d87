using System;
using System.Linq;
using AndroidX.ViewPager2.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    /// <summary>
    /// Emulates circular navigation. With more than one tab the adapter holds count + 2 pages:
    /// A B C -> C A B C A
    /// the last tab is placed before the first one and the first tab after the last one.
    /// When scrolling settles on the copy at position 0 the pager jumps to the real last tab (position count),
    /// and when it settles on the copy at position count + 1 it jumps to the real first tab (position 1).
    /// </summary>
    public class CircularNavigationViewPager2PageChangeCallback :  ViewPager2.OnPageChangeCallback   
    {
        private readonly ViewPager2 _viewPager2;
        private readonly bool _isInfiniteScrollEnabled;
        private readonly ViewPager2Adapter _viewPager2Adapter;

        public CircularNavigationViewPager2PageChangeCallback(ViewPager2Adapter viewPager2Adapter, ViewPager2 viewPager2, bool isInfiniteScrollEnabled)
        {
            _viewPager2Adapter = viewPager2Adapter;
            _viewPager2 = viewPager2;
            _isInfiniteScrollEnabled = isInfiniteScrollEnabled;
        }

        /// <summary>
        /// Acts only once scrolling is idle, so the wrap jump and selection update happen once per
        /// settled swipe.
        /// </summary>
        public override void OnPageScrollStateChanged(int state)
        {
            if (ViewPager2NavigationIsInProgress(state))
                return;

            var selectedIndex = EmulateCircularNavigation();
            _viewPager2Adapter.SetSelectedTabFromUIIfPossible(selectedIndex);
        }

        private int EmulateCircularNavigation()
        {
            // Uses the real tab count; with 0 or 1 tab there are no wrap copies, so index 0 is
            // returned.
            var itemCount = _viewPager2Adapter.ItemCountReal;

            if (itemCount <= 1)
                return 0;

            if (_isInfiniteScrollEnabled == false)
                return _viewPager2.CurrentItem;

            // Page positions are one ahead of tab indexes because of the leading copy.
            var selectedIndex = _viewPager2.CurrentItem - 1;
            var currentItemIndex = _viewPager2.CurrentItem;

            if (currentItemIndex == 0)
            {
                // Example: with 3 tabs, settling on page 0 (copy of C) jumps to page 3, the real
                // C, tab index 2.
                _viewPager2.SetCurrentItem(itemCount, false);
                selectedIndex = _viewPager2Adapter.TabViewModels.Count() - 1;
            }
            else if (currentItemIndex == itemCount + 1)
            {
                // Settling on page count + 1 (copy of A) jumps to page 1, the real A, tab index 0.
                _viewPager2.SetCurrentItem(1, false);
                selectedIndex = 0;
            }

            return selectedIndex;
        }

        private static bool ViewPager2NavigationIsInProgress(int state) => state != ViewPager2.ScrollStateIdle;
    }
}
