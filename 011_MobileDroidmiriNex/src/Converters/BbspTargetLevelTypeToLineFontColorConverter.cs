/*
 * Gives the label text colour of a BBSP target level: white for Agreed, Fair and Boundary, and
 * null for any other type.
 */
using Android.Graphics;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Converters;

public sealed class BbspTargetLevelTypeToLineFontColorConverter : ValueConverter<BbspLevelType, Color?>
{
    public static readonly BbspTargetLevelTypeToLineFontColorConverter Instance = new();

    protected override Color? TypedConvert(BbspLevelType value, object? parameter) => value switch
    {
        BbspLevelType.Agreed or BbspLevelType.Fair or BbspLevelType.Boundary => Color.White,
        _ => null
    };
}
