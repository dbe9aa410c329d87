/*
 * Yields the given Color only while the object is null, and an empty Color? otherwise. A binding
 * therefore receives a color just for the missing-object case.
 */
using Core.Binding.Converters;
using Core.Framework.Extension.System;
using Core.Binding.Combiners;
using System;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class ObjectAndColorToColorWhenObjectNullCombiner : ValueCombiner<object, Color, Color?>
  {
    public static readonly ObjectAndColorToColorWhenObjectNullCombiner Instance = new ObjectAndColorToColorWhenObjectNullCombiner();

    private ObjectAndColorToColorWhenObjectNullCombiner()
    {
    }

    protected override Color? Convert(
      object objectValue,
      Color colorValue)
    {
      // Any non-null object, whatever its type or value, suppresses the color.
      if (objectValue != null)
        return new Color?();
      return new Color?(colorValue);
    }
  }
}
