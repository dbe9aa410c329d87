/*
 * Binding converter that turns a bool into a color by passing one of two int values to the view's
 * GetMaterialColor.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public sealed class BoolToMaterialColorConverter : ValueConverter<bool, Color>
	{
		private readonly View _view;

		public BoolToMaterialColorConverter(View view)
		{
			_view = view;
		}

		protected override Color TypedConvert(bool value, object parameter)
		{
			// The parameter must be a BoolToIntConverterValues; anything else, not only null,
			// throws ArgumentNullException. True selects TrueValue and false selects FalseValue.
			BoolToIntConverterValues boolToIntConverterValues = parameter as BoolToIntConverterValues;
			if (boolToIntConverterValues == null)
			{
				throw new ArgumentNullException("resources");
			}
			return _view.GetMaterialColor(value ? boolToIntConverterValues.TrueValue : boolToIntConverterValues.FalseValue);
		}
	}
}
