/*
 * Picks an equity colour from an attribute id, which GetMaterialColor resolves through the view
 * held by each instance.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class EquityToColorConverter : ValueConverter<decimal?, Color>
	{
		private readonly View _view;

		public EquityToColorConverter(View view)
		{
			_view = view;
		}

		protected override Color TypedConvert(decimal? value, object parameter)
		{
			var resourceIdentifier = GetAttribute(value);
			return _view.GetMaterialColor(resourceIdentifier);
		}

		private static int GetAttribute(decimal? value)
		{
			// Null, non-negative and negative values each get their own attribute. Zero counts as
			// non-negative, so 0m and 12.5m share a colour and -0.01m does not.
			if (value == null)
				return 2130903317;
			return value >= 0m ? 2130903322 : 2130903301;
		}
	}
}
