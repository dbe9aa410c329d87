/*
 * Tints a chart item with the BoxSelector color when the bound selected value equals the enum
 * value this instance was built for. Otherwise it uses the tools panel tint.
 */
using Android.Graphics;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using System;
using Core.Binding.Combiners;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class SelectedChartItemTintCombiner : ValueCombiner<IChartColorConfiguration, int?, Color>
  {
    private readonly int _matchingEnumValue;

    /// <summary>
    /// Each instance is fixed to one enum value, so every target needs its own combiner rather than
    /// a shared Instance.
    /// </summary>
    public SelectedChartItemTintCombiner(int matchingEnumValue) => _matchingEnumValue = matchingEnumValue;

    protected override Color Convert(IChartColorConfiguration configuration, int? enumValue)
    {
      int? selectedValue = enumValue;
      int matchingEnumValue = _matchingEnumValue;
      // The HasValue check is needed: with enumValue null, GetValueOrDefault gives 0, which would
      // otherwise match a matching value of 0.
      return selectedValue.GetValueOrDefault() == matchingEnumValue & selectedValue.HasValue ? ColorExtensions.ColorFromResourceId(Resource.Color.BoxSelector) : configuration.ToolsPanelTint.ToAndroidColor();
    }
  }
}
