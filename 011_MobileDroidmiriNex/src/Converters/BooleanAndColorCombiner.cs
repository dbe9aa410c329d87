/*
 * Pairs a boolean and a Color into one Tuple, so a single combined binding can deliver both source
 * values at once.
 */
using Core.Binding.Converters;
using Core.Framework.Extension.System;
using Core.Binding.Combiners;
using System;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class BooleanAndColorCombiner : ValueCombiner<bool, Color, Tuple<bool, Color>>
  {
    public static readonly BooleanAndColorCombiner Instance = new BooleanAndColorCombiner();

    private BooleanAndColorCombiner()
    {
    }

    protected override Tuple<bool, Color> Convert(
      bool booleanValue,
      Color colorValue)
    {
      // A new tuple is allocated on every call, even when both inputs are unchanged.
      return new Tuple<bool, Color>(booleanValue, colorValue);
    }
  }
}
