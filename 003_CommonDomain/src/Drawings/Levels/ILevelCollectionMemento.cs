/*
 * Saved form of a level collection as a settable array of level mementos.
 */
namespace Common.Domain.Drawings.Levels
{
	public interface ILevelCollectionMemento
	{
		DrawingLevelMemento[] Levels { get; set; }
	}
}
