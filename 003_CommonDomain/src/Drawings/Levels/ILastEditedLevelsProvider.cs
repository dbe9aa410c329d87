/*
 * Finds the last edited levels that match a given drawing with levels.
 */
namespace Common.Domain.Drawings.Levels
{
	public interface ILastEditedLevelsProvider
	{
		ILastEditedLevels GetLevels(IDrawingWithLevels drawingWithLevels);
	}
}
