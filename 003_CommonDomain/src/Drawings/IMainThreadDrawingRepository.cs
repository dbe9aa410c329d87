/*
 * Holds chart drawings as repository items. Drawings are added by symbol and type, duplicated by
 * original id, made from a prototype or removed, and prototypes can be deleted together.
 */
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Drawings
{
	public interface IMainThreadDrawingRepository
	{
		IRepositoryItems<IMainThreadDrawing> Items { get; }

		void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart);

		void DuplicateDrawing(string symbolName, string originalDrawingId);

		void CreateDrawingFromPrototype(string prototypeDrawingId);

		void Remove(IMainThreadDrawing drawing);

		void DeleteDrawingPrototypes();
	}
}
