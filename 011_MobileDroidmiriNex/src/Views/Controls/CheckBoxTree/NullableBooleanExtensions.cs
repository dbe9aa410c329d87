/*
 * Maps a nullable bool to an int: true gives 1, false gives 0 and null gives 2.
 */
namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	public static class NullableBooleanExtensions
	{
		public static int ToCheckedState(this bool? value)
		{
			if (value.HasValue)
			{
				return value.Value ? 1 : 0;
			}

			return 2;
		}
	}
}
