/*
 * Gives a Trading Central level line color as a nullable Color for bindings whose target takes
 * Color?. It reuses TargetLevelLineColorConverter.GetColorAttribute to pick the attribute and
 * resolves that attribute through the stored view.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TargetLevelLineNullableColorConverter : ValueConverter<TradingCentralLevelColor, Color?>
    {
        readonly View _view;

        public TargetLevelLineNullableColorConverter(View view)
        {
            _view = view;
        }
        
        protected override Color? TypedConvert(TradingCentralLevelColor value, object parameter)
        {
            return _view.GetMaterialColor(TargetLevelLineColorConverter.GetColorAttribute(value));
        }
    }
}
