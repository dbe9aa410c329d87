/*
 * Remembers the last used text drawing styling: border, text and background colors with their
 * opacities, and the text size.
 */
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings
{
	public interface ILastEditedTextDrawingParametersProvider
	{
		Color GetBorderColor();
		int GetBorderOpacity();
		Color GetTextColor();
		Color GetBackgroundColor();
		int GetTextOpacity();
		int GetBackgroundOpacity();
		int GetTextSize();

		/// <summary>
		/// Saves all seven values in one call. The parameters pair each color with its opacity,
		/// which is a different order from the getters above.
		/// </summary>
		void SaveParameters(
			Color borderColor,
			int borderColorOpacity,
			Color textDrawingTextColor,
			int textDrawingTextColorOpacity,
			Color textDrawingBackgroundColor,
			int textDrawingBackgroundColorOpacity,
			int textDrawingTextSize);
	}
}
