/*
 * Colours a return percentage with the view's theme. Zero or above resolves colorSecondary, and
 * below zero or null resolves colorTertiary, so 0 shows the positive colour.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters;

public sealed class RoiValueInPercentToColorConverter : ValueConverter<decimal?, Color>
{
    private readonly View _view;

    public RoiValueInPercentToColorConverter(View view) => _view = view;

    protected override Color TypedConvert(decimal? value, object? _) => 
        value >= decimal.Zero ? _view.GetMaterialColor(Resource.Attribute.colorSecondary) : _view.GetMaterialColor(Resource.Attribute.colorTertiary);
}
