/*
 * Creates drawings from a memento linked to an original drawing id, or builds a prototype for a
 * symbol and drawing type.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
	public interface IDrawingFactory
	{
		IMainThreadDrawing Create(DrawingMemento memento, string originalDrawingId);

		IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType);
	}
}
