/*
 * Chooses a text color for a symbol from its state and an optional parameter. A disabled symbol or
 * market break gets the idle up/down color. Otherwise an Argb parameter is used directly, an int
 * parameter is resolved as a theme attribute, and no parameter gives the neutral color.
 * DailyChangeToColorConverter calls the static ConvertStatic with an attribute id.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Core.Framework.Extension.System;
using Color = Android.Graphics.Color;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolStateToTextColorConverter : ValueConverter<SymbolState, Color>
    {
        readonly View _view;

        public SymbolStateToTextColorConverter(View view)
        {
            _view = view;
        }

        protected override Color TypedConvert(SymbolState value, object parameter)
        {
            return ConvertStatic(value, _view, parameter);
        }
        
        public static Color ConvertStatic(SymbolState value, View view, object parameter = null)
        {
            // The parameter type is checked first, so a wrong type throws even for a disabled
            // symbol. Null, int and Argb are the only accepted kinds.
            if (parameter != null && !(parameter is int) && !(parameter is Argb))
            {
                throw new ArgumentException(nameof(parameter), parameter.ToString());
            }
            
            // The state check runs before the parameter is read, so the idle color overrides an
            // explicit Argb or attribute.
            if (value.IsSymbolDisabledOrMarketBreak())
            {
                return view.GetMaterialColor(Resource.Attribute.colorUpDownIdle);
            }

            if (parameter is Argb argb)
            {
                return argb.ToAndroidColor();
            }

            // After the checks above, a parameter that is not an int can only be null here, which
            // gives the neutral color.
            if (!(parameter is int id))
            {
                return view.GetMaterialColor(Resource.Attribute.colorNeutralMain);
            }
            
            return view.GetMaterialColor(id);
        }
    }
}
