/*
 * Scales a 0-100 percentage to a 0-255 alpha with integer division, so 50 gives 127 and 100 gives
 * 255; values outside the range are not clamped.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class PercentToColorAlphaConverter : ValueConverter<int, int>
	{
		public static readonly PercentToColorAlphaConverter Instance = new PercentToColorAlphaConverter();

		private PercentToColorAlphaConverter()
		{
		}

		protected override int TypedConvert(int percent, object parameter)
		{
			return (percent * 255) / 100;
		}
	}
}
