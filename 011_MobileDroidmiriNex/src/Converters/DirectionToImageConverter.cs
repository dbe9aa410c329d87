/*
 * Turns an optional signed direction into one of two image ids.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	///     Converts int-direction to resource id
	/// </summary>
	
	public sealed class DirectionToImageConverter : ValueConverter<int?, int>
	{
		public static readonly DirectionToImageConverter Instance = new DirectionToImageConverter();

		private DirectionToImageConverter()
		{
		}

		protected override int TypedConvert(int? value, object parameter)
		{
			// No value gives 0, meaning no image. Zero counts as non-negative, so 0 and 5 map to
			// the same id and -1 maps to the other.
			if (!value.HasValue)
				return 0;
			return value >= 0 ? 2131165473 : 2131165472;
		}
	}
}
