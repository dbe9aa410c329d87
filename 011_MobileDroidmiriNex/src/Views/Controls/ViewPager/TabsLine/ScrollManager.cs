/*
 * Keeps the selected tab of a horizontally scrolling tab strip in view: when the tab sits partly
 * or fully outside the visible window, the scroll view moves in steps of 60% of its own width,
 * clamped to the content bounds, and animates there.
 */
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine;

public class ScrollManager
{
    private readonly HorizontalScrollView _scrollView;
    private readonly LinearLayout _tabsStackView;

    public ScrollManager(HorizontalScrollView scrollView, LinearLayout tabsStackView)
    {
        _scrollView = scrollView;
        _tabsStackView = tabsStackView;
    }

    public void ScrollToSelectedTab(int selectedTabIndex)
    {
        // An index outside the strip's children, or a tab not yet measured (width 0), leaves the
        // scroll position unchanged.
        if (selectedTabIndex < 0 || selectedTabIndex >= _tabsStackView.ChildCount)
            return;

        var tabView = _tabsStackView.GetChildAt(selectedTabIndex);
        if (tabView == null || tabView.Width == 0)
            return;

        var tabWidth = tabView.Width;
        var tabLeft = tabView.GetX();

        if (tabLeft < _scrollView.ScrollX)
        {
            ScrollBackward(tabLeft);
        }
        else if (_scrollView.ScrollX + _scrollView.Width < tabLeft + tabWidth)
        {
            var tabRightOffset = tabLeft + tabWidth;
            ScrollForward(tabRightOffset);
        }
    }

    /// <summary>
    /// A null offset compares false in the loop condition, so the view moves exactly one step.
    /// Example: ScrollX 0, width 1000 (step 600), tab right edge 1500: 600, then 1500 &gt; 1200
    /// gives 1200, then 1500 &gt; 1800 fails, so it stops at 1200, which leaves the right edge
    /// visible.
    /// </summary>
    private void ScrollForward(float? selectedTabRightOffset = null)
    {
        double toScroll = _scrollView.ScrollX;
        double toScrollStep = _scrollView.Width * 0.6;
        do
        {
            toScroll += toScrollStep;
        } while (selectedTabRightOffset > toScroll + toScrollStep);

        // The result never passes the last scrollable offset, the content width minus the visible
        // width.
        if (toScroll > _tabsStackView.Width - _scrollView.Width)
            toScroll = _tabsStackView.Width - _scrollView.Width;

        _scrollView.SmoothScrollTo((int) toScroll, 0);
    }

    /// <summary>
    /// Example: ScrollX 1500, width 1000, tab left 400: 1500 becomes 900, then 300; 300 is not
    /// greater than 400, so it stops there and the tab's left edge is visible. A result below 0 is
    /// clamped to 0.
    /// </summary>
    private void ScrollBackward(float? selectedTabLeftOffset = null)
    {
        double toScroll = _scrollView.ScrollX;
        do
        {
            toScroll -= _scrollView.Width * 0.6;
        } while (toScroll > selectedTabLeftOffset);

        if (toScroll < 0)
            toScroll = 0;

        _scrollView.SmoothScrollTo((int) toScroll, 0);
    }
}
