using System;

namespace Common.Domain.Application.Themes
{
	/// <summary>
	/// Current theme, as the UI thread and the main thread see it; each event fires after its theme changes.
	/// </summary>
	public interface IThemeProvider
	{
		Theme? UIThreadTheme { get; }

		Theme? MainThreadTheme { get; }

		event Action UIThreadThemeChanged;

		event Action MainThreadThemeChanged;
	}
}
