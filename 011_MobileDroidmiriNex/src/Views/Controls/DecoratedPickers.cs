using System;
using System.Threading.Tasks;
using Android.Content;
using Mobile.Droid.miriNex.Views.Controls.DateAndTime;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// Date picker dialog for the date fields: shows the Material date picker and returns the
	/// chosen date; the calendar flag is kept for callers, the Material picker always shows a calendar.
	/// </summary>
	public sealed class DecoratedDatePicker : IDisposable
	{
		public DecoratedDatePicker(Context context, bool calendarMode)
		{
			CalendarMode = calendarMode;
		}

		public bool CalendarMode { get; }

		public Task<DialogResult<DateTime>> ShowAsync(string title, DateTime date) => DateTimePickers.ShowDateAsync(title, date);

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Time picker dialog for the time fields: shows the Material time picker and returns the
	/// chosen time of day.
	/// </summary>
	public sealed class DecoratedTimePicker : IDisposable
	{
		public DecoratedTimePicker(Context context)
		{
		}

		public Task<DialogResult<TimeSpan>> ShowAsync(string title, TimeSpan time) => DateTimePickers.ShowTimeAsync(title, time);

		public void Dispose()
		{
		}
	}
}
