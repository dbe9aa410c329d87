#region using

using System;

#endregion

namespace Core.Framework.Extension.Chart;

/// <summary>
/// Each value is a distinct bit, so states combine, e.g. Hover | Checked = 9.
/// </summary>
[Flags]
public enum ControlState
{
	/// <summary>
	/// HasFlag(None) is always true, so test for None with equality.
	/// </summary>
	None = 0,

	/// <summary>
	///     Hover state
	/// </summary>
	Hover = 1,

	/// <summary>
	///     Pressed state
	/// </summary>
	Pressed = 2,

	/// <summary>
	///     Disabled state
	/// </summary>
	Disabled = 4,

	/// <summary>
	///     Checked state
	/// </summary>
	Checked = 8,

	/// <summary>
	///     Dark theme state
	/// </summary>
	DarkTheme = 16,

	/// <summary>
	///     Light theme state
	/// </summary>
	LightTheme = 32
}
