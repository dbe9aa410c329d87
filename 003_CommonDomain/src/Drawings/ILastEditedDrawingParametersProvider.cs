/*
 * Per drawing type memory of the last used line dash, line width, color and opacity.
 */
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings
{
	public interface ILastEditedDrawingParametersProvider
	{
		int GetLineDash(DrawingType drawingType);

		int GetLineWidth(DrawingType drawingType);

		Color GetColor(DrawingType drawingType);

		int GetOpacity(DrawingType drawingType);

		/// <summary>
		/// Opacity defaults to 0 when the caller leaves it out.
		/// </summary>
		void SaveParameters(DrawingType drawingType, Color color, int lineWidth, int lineDash, int opacity = 0);
	}
}
