namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// What a date button picks: a date (calendar picker) or a time of day.
	/// </summary>
	public enum DateTimeSelectionKind
	{
		Date,
		DateCalendar,
		Time
	}
}
