/*
 * Disables clicking on each tab view as a TabLayoutMediator configures its tabs, so tapping a tab
 * does not switch pages. Tabs without a view are skipped.
 */
using Android.Views;
using Google.Android.Material.Tabs;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Chart.Tutorial
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal sealed class ChartTutorialTabConfigurationStrategy : Object, TabLayoutMediator.ITabConfigurationStrategy
    {
        public void OnConfigureTab(TabLayout.Tab? tab, int p1)
        {
            if (tab?.View != null)
            {
                tab.View.Clickable = false;
            }
        }
    }
}
