/*
 * Copies a drawing into a DrawingMemento, either its settings only or its settings together with
 * its points.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
	public interface ICopyDrawingSettingsService
	{
		DrawingMemento CopySettings(IMainThreadDrawing originalMainThreadDrawing);

		DrawingMemento CopySettingsAndPoints(IMainThreadDrawing originalMainThreadDrawing);
	}
}
