/*
 * Moves a tab underline view to the tab at a given index in a horizontal tab layout. It reads the
 * target tab's x and width, then runs a 200 ms SelectedTabUnderlineAnimation toward them. On a
 * first move, or while the underline still has zero width, it first places the underline at the
 * tab's centre with the tab's width. The animation then starts from that centre.
 */
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine.SelectedTabUnderline
{
  public class SelectedTabUnderlineManager
  {
    private readonly View _selectedTabUnderlineView;
    private readonly LinearLayout _tabsStackView;

    public SelectedTabUnderlineManager(LinearLayout tabsStackView, View selectedTabUnderlineView)
    {
      _tabsStackView = tabsStackView;
      _selectedTabUnderlineView = selectedTabUnderlineView;
    }

    private void PrepareForInitialAnimation(int newSelectedItemIndex)
    {
      GetFrameParameters(newSelectedItemIndex, out var selectedTabWidth, out var selectedTabStartPosition);

      var layoutParams = _selectedTabUnderlineView.LayoutParameters;

      layoutParams.Width = selectedTabWidth;
      
      // The x is set to the middle of the tab. For a tab at x 40 with width 120 this is 100, and
      // the animation then slides it to 40.
      _selectedTabUnderlineView.SetX(selectedTabStartPosition + selectedTabWidth/2f);

      _selectedTabUnderlineView.LayoutParameters = layoutParams;
    }

    public void MoveTo(int newSelectedItemIndex, int? previousSelectedItemIndex = null)
    {
      // A missing previous index, or an underline that has not been laid out yet, means there is
      // no valid starting place to animate from.
      if (previousSelectedItemIndex == null || _selectedTabUnderlineView.Width == 0)
        PrepareForInitialAnimation(newSelectedItemIndex);

      GetFrameParameters(newSelectedItemIndex, out var selectedTabWidth, out var selectedTabStartPosition);

      var animation =
        new SelectedTabUnderlineAnimation(_selectedTabUnderlineView, _tabsStackView, selectedTabStartPosition,
          selectedTabWidth)
        {
          Duration = 200L
        };

      _selectedTabUnderlineView.StartAnimation(animation);
    }

    private void GetFrameParameters(int newSelectedItemIndex, out int selectedTabWidth, out float selectedTabStartPosition)
    {
      // Index -1 means no tab, so the width is 0. An index with no child, where GetChildAt returns
      // null, also gives 0.
      if (newSelectedItemIndex == -1)
        selectedTabWidth = 0;
      else
        selectedTabWidth = _tabsStackView.GetChildAt(newSelectedItemIndex)?.Width ?? 0;

      selectedTabStartPosition = GetStartPositionBySelectedTabIndex(newSelectedItemIndex);
    }

    /// <summary>
    /// An index with no child falls back to position 0.
    /// </summary>
    private float GetStartPositionBySelectedTabIndex(int selectedButtonIndex) => _tabsStackView.GetChildAt(selectedButtonIndex)?.GetX() ?? 0;
  }
}
