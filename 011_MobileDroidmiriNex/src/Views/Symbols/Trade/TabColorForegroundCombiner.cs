/*
 * Picks a tab's foreground color: selected tabs get a fixed resource color, and other tabs get the
 * configuration's half-transparent menu label color, converted to an Android color.
 */
using Android.Graphics;
using Core.Binding.Combiners;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    internal sealed class TabColorForegroundCombiner : ValueCombiner<bool, IChartColorConfiguration, Color>
    {
        /// <summary>
        /// Read from resources once, when the type initializes, and shared by every selected tab.
        /// </summary>
        public static readonly Color ActiveTabColor = ColorExtensions.ColorFromResourceId(Resource.Color.color_combo_tab_sellbuy_active_selected_foreground);

        private static TabColorForegroundCombiner _instance;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static TabColorForegroundCombiner Instance => _instance ?? (_instance = new TabColorForegroundCombiner());

        protected override Color Convert(bool isSelected, IChartColorConfiguration configuration)
        {
            // The configuration is only read for unselected tabs.
            return isSelected ? ActiveTabColor : configuration.MenuLabelForeground_HalfTransparent.ToAndroidColor();
        }
    }
}
