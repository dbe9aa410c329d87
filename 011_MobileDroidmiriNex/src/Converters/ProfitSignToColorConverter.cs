/*
 * Turns a profit sign into a color by resolving one of three ids through the view given at
 * construction, so each view needs its own instance.
 */
namespace Mobile.Droid.miriNex.Converters;

using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Common.Domain.Trading.Positions;
using Mobile.Droid.miriNex.Views.Extensions;

public sealed class ProfitSignToColorConverter : ValueConverter<ProfitSign, Color>
{
    private readonly View _view;

    public ProfitSignToColorConverter(View view)
    {
        _view = view;
    }

    /// <summary>
    /// Any sign other than Positive or Negative, including an unlisted value, uses the third id
    /// instead of throwing.
    /// </summary>
    protected override Color TypedConvert(ProfitSign value, object? parameter)
        => _view.GetMaterialColor(
            value switch
            {
                ProfitSign.Positive => 2130903322,
                ProfitSign.Negative => 2130903301,
                _ => 2130903315
            }
        );
}
