/*
 * Answers per-drawing-type defaults for line dash, width, color and opacity from a shared
 * DrawingParametersCollectionMemento, and records new values into it. Each getter looks up the
 * type's entry in the Parameters dictionary. When the type has never been saved, the getter falls
 * back to a fixed default. SaveParameters overwrites all four values of the entry and creates the
 * entry on the first save for that type.
 */
using Common.Domain.Chart;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Drawings
{
	[Export(InstanceKind.Singleton, typeof (ILastEditedDrawingParametersProvider))]
	public class LastEditedDrawingParametersProvider : ILastEditedDrawingParametersProvider
	{
		private readonly DrawingParametersCollectionMemento _drawingParametersCollectionMemento;

		public LastEditedDrawingParametersProvider(DrawingParametersCollectionMemento drawingParametersCollectionMemento)
		{
			_drawingParametersCollectionMemento = drawingParametersCollectionMemento;
		}

		public int GetLineDash(DrawingType drawingType)
		{
			DrawingParametersMemento drawingParameters;
			if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out drawingParameters))
			{
				return 0;
			}
			return drawingParameters.LineDash;
		}

		public int GetLineWidth(DrawingType drawingType)
		{
			DrawingParametersMemento drawingParameters;
			if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out drawingParameters))
			{
				// Width falls back to 1, while dash and opacity fall back to 0. Both match the
				// DrawingParametersMemento constructor defaults.
				return 1;
			}
			return drawingParameters.LineWidth;
		}

		public Color GetColor(DrawingType drawingType)
		{
			DrawingParametersMemento drawingParameters;
			if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out drawingParameters))
			{
				return ChartConstants.DefaultDrawingColor;
			}
			// Stored colors are converted from the memento form back to the framework Color type
			// on every read.
			return drawingParameters.Color.ToPclColor();
		}

		public int GetOpacity(DrawingType drawingType)
		{
			DrawingParametersMemento drawingParameters;
			if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out drawingParameters))
			{
				return 0;
			}
			return drawingParameters.Opacity;
		}

		public void SaveParameters(DrawingType drawingType, Color color, int lineWidth, int lineDash, int opacity = 0)
		{
			// Reusing an existing entry mutates it in place, so any reference already holding that
			// memento sees the new values.
			var drawingParameters = _drawingParametersCollectionMemento.Parameters.ContainsKey(drawingType) ? _drawingParametersCollectionMemento.Parameters[drawingType] : new DrawingParametersMemento();
			drawingParameters.Color = color.ToColorMemento();
			drawingParameters.LineDash = lineDash;
			drawingParameters.LineWidth = lineWidth;
			// The opacity parameter defaults to 0, so a save that omits it resets any stored
			// opacity. For example, saving width 2 and dash 1 with no opacity stores width 2, dash
			// 1, the color and opacity 0.
			drawingParameters.Opacity = opacity;

			// For a new entry this inserts it; for an existing one it writes back the same object.
			_drawingParametersCollectionMemento.Parameters[drawingType] = drawingParameters;
		}
	}
}
