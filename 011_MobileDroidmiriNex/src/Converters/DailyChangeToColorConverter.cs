/*
 * Colors a symbol's price change. A missing value gives the idle up/down color. Otherwise the sign
 * picks an attribute, and SymbolStateToTextColorConverter resolves it, which lets the symbol's
 * state override the choice.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class DailyChangeToColorConverter : ValueConverter<ISymbolPriceDeviation, Color>
    {
        readonly View _view;

        public DailyChangeToColorConverter(View view)
        {
            _view = view;
        }

        protected override Color TypedConvert(ISymbolPriceDeviation value, object parameter)
        {
            return Convert(value, _view);
        }
        
        /// <summary>
        /// Static, so other code can color a deviation without a converter instance; value itself
        /// must not be null because its Value is read at once.
        /// </summary>
        public static Color Convert(ISymbolPriceDeviation value, View view)
        {
            int attribute;
            
            if (!value.Value.HasValue)
            {
                return view.GetMaterialColor(Resource.Attribute.colorUpDownIdle);
            }
            
            // Zero counts as a fall here: a change of 0 picks colorNegativeMain, and only a value
            // above 0 picks colorPositiveMain.
            attribute = value.Value.Value > 0
                ? Resource.Attribute.colorPositiveMain
                : Resource.Attribute.colorNegativeMain;
            
            // The attribute id goes in as the int parameter, which ConvertStatic resolves unless
            // the symbol is disabled or in a market break.
            return SymbolStateToTextColorConverter.ConvertStatic(value.SymbolState, view, attribute);
        }
    }
}
