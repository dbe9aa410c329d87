/*
 * Chooses between calendar date selection and time selection.
 */
namespace Mobile.Droid.miriNex.Views.Controls.DateAndTime
{
	public enum DateTimeSelectionKind
	{
		DateCalendar,
		Time
	}
}
