/*
 * Colours a boolean as positive or negative using the view's Material theme. True resolves
 * colorSecondary and false resolves colorTertiary, looked up again on every conversion.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters;

public sealed class BoolToPositiveOrNegativeColorConverter : ValueConverter<bool, Color>
{
    private readonly View _view;

    public BoolToPositiveOrNegativeColorConverter(View view)
    {
        _view = view;
    }

    protected override Color TypedConvert(bool value, object? parameter)
    {
        return !value
        ? _view.GetMaterialColor(Resource.Attribute.colorTertiary) 
        : _view.GetMaterialColor(Resource.Attribute.colorSecondary);
    }
}
