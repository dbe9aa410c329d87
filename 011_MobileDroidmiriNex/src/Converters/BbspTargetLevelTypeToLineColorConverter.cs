/*
 * Gives the line colour of a BBSP target level by handing the level type and the held view to the
 * ToColor extension, which resolves the colour against that view.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Converters;

public sealed class BbspTargetLevelTypeToLineColorConverter : ValueConverter<BbspLevelType, Color>
{
    private readonly View _view;

    public BbspTargetLevelTypeToLineColorConverter(View view) => _view = view;

    protected override Color TypedConvert(BbspLevelType value, object? parameter)
    {
        return value.ToColor(_view);
    }
}
