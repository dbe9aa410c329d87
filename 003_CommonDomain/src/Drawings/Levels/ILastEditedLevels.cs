/*
 * Holds the last edited level array, which SetLevels replaces.
 */
namespace Common.Domain.Drawings.Levels
{
	public interface ILastEditedLevels
	{
		IDrawingLevel[] Levels { get; }

		void SetLevels(IDrawingLevel[] levels);
	}
}
