/*
 * Full-screen tabbed period selector; it supplies only the resource ids of its layout, tab bar,
 * ribbon view and ViewPager2, and the base fragment does the rest.
 */
using Android.Runtime;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Period;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public class PeriodSelectorTabbedView : BaseFullScreenTabbedFragment<PeriodSelectorTabbedViewModel>
    {
        protected override int LayoutId => Resource.Layout.period_selector_tabbed;

        protected override int TabLayoutId => Resource.Id.period_tabbed_tabbar;

        protected override int RibbonViewId => Resource.Id.period_tabbed_view;

        protected override int ViewPager2Id => Resource.Id.period_tabbed_pager_view;
    }
}
