/*
 * Picks a chart element's color. A selected element gets the BoxSelector resource color; otherwise
 * it gets the configuration's tools panel tint, converted to an Android color.
 */
using Android.Graphics;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using System;
using Core.Binding.Combiners;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class SelectedChartElementColorCombiner : ValueCombiner<IChartColorConfiguration, bool, Color>
  {
    public static readonly SelectedChartElementColorCombiner Instance = new SelectedChartElementColorCombiner();

    private SelectedChartElementColorCombiner()
    {
    }

    protected override Color Convert(IChartColorConfiguration configuration, bool isSelected)
    {
      // The configuration is read only on the unselected branch, so a null configuration with
      // isSelected true does not throw.
      return isSelected ? ColorExtensions.ColorFromResourceId(Resource.Color.BoxSelector) : configuration.ToolsPanelTint.ToAndroidColor();
    }
  }
}
