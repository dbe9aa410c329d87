/*
 * Picks the background colour of a BBSP target level line from the level type and the chart's
 * current background colour. Theme and resource colours are resolved through the view passed to
 * the constructor.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;
using Color = Android.Graphics.Color;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Converters;

public sealed class BbspTargetLevelTypeToLineBackgroundColorCombiner : ValueCombiner<BbspLevelType, Argb, Color>
{
    private readonly View _view;

    public BbspTargetLevelTypeToLineBackgroundColorCombiner(View view) => _view = view;

    /// <summary>
    /// Boundary gets designer pink, and Fair or Agreed get colorOnSurface. Every other type falls
    /// back to the chart background Argb converted to an Android Color.
    /// </summary>
    protected override Color Convert(BbspLevelType levelType, Argb chartBackgroundArgb) => levelType switch
    {
        BbspLevelType.Boundary => _view.GetColorById(Resource.Color.designerPink),
        BbspLevelType.Fair or BbspLevelType.Agreed => _view.GetMaterialColor(Resource.Attribute.colorOnSurface),
        _ => chartBackgroundArgb.ToAndroidColor()
    };
}
