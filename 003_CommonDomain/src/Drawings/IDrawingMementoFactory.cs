/*
 * Builds a DrawingMemento for a given DrawingType.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
	public interface IDrawingMementoFactory
	{
		DrawingMemento Create(DrawingType drawingType);
	}
}
