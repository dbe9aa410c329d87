/*
 * Stores the appearance a new text drawing starts from, and maps it for persistence. The property
 * initializers give the values used before any text drawing is edited. The map names each property
 * so that it can be written and read back.
 */
using Common.Domain.Chart;
using Common.Domain.Extensions;
using Common.Domain.Persistence;
using Core.Framework.Extension.System;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Text
{
	/// <summary>
	/// The colours, opacities and size of the last edited text drawing, used for the next one.
	/// Until one is edited: border and text in the default drawing colour, no background.
	/// </summary>
	public class TextDrawingDefaultsMemento : IRootMemento
	{
		public ColorMemento BorderColor { get; set; } = ChartConstants.DefaultDrawingColor.ToColorMemento();
		public int BorderColorOpacityPercent { get; set; } = ChartConstants.DrawingMaximumOpacity;
		public ColorMemento TextColor { get; set; } = ChartConstants.DefaultDrawingColor.ToColorMemento();
		public int TextColorOpacityPercent { get; set; } = ChartConstants.DrawingMaximumOpacity;
		public ColorMemento BackgroundColor { get; set; } = Color.White.ToColorMemento();
		/// <summary>
		/// Left at 0, so the white background starts fully transparent.
		/// </summary>
		public int BackgroundColorOpacityPercent { get; set; }
		public int TextSize { get; set; } = 14;
	}

	public class TextDrawingDefaultsMementoMap : ClassMap<TextDrawingDefaultsMemento>
	{
		public TextDrawingDefaultsMementoMap()
		{
			// Colour mementos are objects and go through MapAsReference, while the opacity and
			// size ints go through Map. Keep each name string stable, since it ties a saved value
			// to its property.
			MapAsReference("BorderColor", m => m.BorderColor, (m, value) => m.BorderColor = value);
			Map("BorderColorOpacityPercent", m => m.BorderColorOpacityPercent, (m, value) => m.BorderColorOpacityPercent = value);
			MapAsReference("TextColor", m => m.TextColor, (m, value) => m.TextColor = value);
			Map("TextColorOpacityPercent", m => m.TextColorOpacityPercent, (m, value) => m.TextColorOpacityPercent = value);
			MapAsReference("BackgroundColor", m => m.BackgroundColor, (m, value) => m.BackgroundColor = value);
			Map("BackgroundColorOpacityPercent", m => m.BackgroundColorOpacityPercent, (m, value) => m.BackgroundColorOpacityPercent = value);
			Map("TextSize", m => m.TextSize, (m, value) => m.TextSize = value);
		}
	}
}
