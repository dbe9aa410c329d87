/*
 * Serves and stores the last-used settings for text drawings: border color and opacity, text color
 * and opacity, background color and opacity, and text size. Unlike the per-type provider, it keeps
 * a single TextDrawingDefaultsMemento with no per-type lookup and no fallback logic. Getters read
 * the memento directly and convert colors to the framework Color type.
 */
using Common.Domain.Drawings.Text;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Drawings
{
	[Export(InstanceKind.Singleton, typeof (ILastEditedTextDrawingParametersProvider))]
	public class LastEditedTextDrawingParametersProvider : ILastEditedTextDrawingParametersProvider
	{
		private readonly TextDrawingDefaultsMemento _memento;

		public LastEditedTextDrawingParametersProvider(TextDrawingDefaultsMemento memento)
		{
			_memento = memento;
		}

		public Color GetBorderColor()
		{
			return _memento.BorderColor.ToPclColor();
		}

		public int GetBorderOpacity()
		{
			return _memento.BorderColorOpacityPercent;
		}

		public Color GetTextColor()
		{
			return _memento.TextColor.ToPclColor();
		}

		public Color GetBackgroundColor()
		{
			return _memento.BackgroundColor.ToPclColor();
		}

		public int GetTextOpacity()
		{
			return _memento.TextColorOpacityPercent;
		}

		public int GetBackgroundOpacity()
		{
			return _memento.BackgroundColorOpacityPercent;
		}

		public int GetTextSize()
		{
			return _memento.TextSize;
		}

		public void SaveParameters(Color borderColor, int borderColorOpacity, Color textDrawingTextColor, int textDrawingTextColorOpacity, Color textDrawingBackgroundColor, int textDrawingBackgroundColorOpacity, int textDrawingTextSize)
		{
			// All seven fields are overwritten together. The monitor passes the text drawing's
			// main Color as borderColor, so that color is what later comes back from
			// GetBorderColor.
			_memento.BorderColor = borderColor.ToColorMemento();
			_memento.BorderColorOpacityPercent = borderColorOpacity;
			_memento.TextSize = textDrawingTextSize;
			_memento.TextColor = textDrawingTextColor.ToColorMemento();
			_memento.TextColorOpacityPercent = textDrawingTextColorOpacity;
			_memento.BackgroundColor = textDrawingBackgroundColor.ToColorMemento();
			_memento.BackgroundColorOpacityPercent = textDrawingBackgroundColorOpacity;
		}
	}
}
