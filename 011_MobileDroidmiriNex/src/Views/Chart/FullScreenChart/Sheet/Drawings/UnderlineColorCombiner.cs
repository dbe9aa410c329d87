/*
 * Turns a selection flag and a chart color configuration into an underline color: the sheet panel
 * divider color when unselected, the sheet panel background color when selected.
 */
using System;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;

internal sealed class UnderlineColorCombiner : ValueCombiner<bool, IChartColorConfiguration, Color>
{
    private static UnderlineColorCombiner _instance;

    public static UnderlineColorCombiner Instance
    {
        // Built on first access, then reused by every later caller.
        get { return _instance ?? (_instance = new UnderlineColorCombiner()); }
    }

    protected override Color Convert(bool isSelected, IChartColorConfiguration configuration)
    {
        if(!isSelected)
            return configuration.SheetPanelDivider;

        return configuration.SheetPanelBackground;
    }
}
