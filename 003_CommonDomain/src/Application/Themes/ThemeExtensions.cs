/*
 * Maps a Theme to its lowercase text, "light" or "dark". The URL parameter form reuses the
 * analytics form, and any other value throws.
 */
using System;

namespace Common.Domain.Application.Themes
{
	public static class ThemeExtensions
	{
		public static string ToUrlParameterString(this Theme theme)
		{
			return theme.ToAnalyticString();
		}

		public static string ToAnalyticString(this Theme theme)
		{
			switch (theme)
			{
				case Theme.Light:
					return "light";

				case Theme.Dark:
					return "dark";

				default:
					throw new ArgumentOutOfRangeException(nameof(theme), theme, null);
			}
		}
	}
}
