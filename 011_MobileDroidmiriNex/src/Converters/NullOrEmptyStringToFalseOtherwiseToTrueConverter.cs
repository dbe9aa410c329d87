using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	///     Converts to bool value: string is empty or null = false, string not empty = true
	/// </summary>
	
	public sealed class NullOrEmptyStringToFalseOtherwiseToTrueConverter : ValueConverter<string, bool>
	{
		public static readonly NullOrEmptyStringToFalseOtherwiseToTrueConverter Instance =
			new NullOrEmptyStringToFalseOtherwiseToTrueConverter();

		private NullOrEmptyStringToFalseOtherwiseToTrueConverter()
		{
		}

		protected override bool TypedConvert(string value, object parameter)
		{
			// This gives the opposite of the visibility converter above: text present gives true.
			return !string.IsNullOrEmpty(value);
		}
	}
}
