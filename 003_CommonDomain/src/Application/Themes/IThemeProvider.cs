using System;

namespace Common.Domain.Application.Themes
{
	/// <summary>
	/// Current theme; ThemeChanged fires after Theme changes.
	/// </summary>
	public interface IThemeProvider
	{
		Theme Theme { get; }

		event Action ThemeChanged;
	}
}
