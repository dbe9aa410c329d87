/*
 * Holds the saved line dash, line width, color and opacity for one drawing type, and its map
 * registers each of those four values by name for persistence, with the color mapped as a
 * reference.
 */
using Core.Mapper.Configuration;
using Common.Domain.Persistence;

namespace Common.Domain.Drawings
{
	public class DrawingParametersMemento
	{
		public DrawingParametersMemento()
		{
			// Dash 0 and width 1 match the fallbacks LastEditedDrawingParametersProvider returns
			// when a type has no saved entry; Opacity is left at 0.
			LineDash = 0;
			LineWidth = 1;
			Color = new ColorMemento();
		}

		public int LineDash { get; set; }
		public int LineWidth { get; set; }
		public ColorMemento Color { get; set; }
		public int Opacity { get; set; }
	}

	public class DrawingParametersMementoMap : ClassMap<DrawingParametersMemento>
	{
		public DrawingParametersMementoMap()
		{
			Map<int>("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
			Map<int>("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
			MapAsReference<ColorMemento>("Color", m => m.Color, (m, value) => m.Color = value);
			Map<int>("Opacity", m => m.Opacity, (m, value) => m.Opacity = value);
		}
	}
}
