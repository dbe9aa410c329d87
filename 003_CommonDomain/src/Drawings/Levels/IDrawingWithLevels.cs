/*
 * Drawing with an array of levels and an event that passes the drawing when the levels change.
 */
using System;

namespace Common.Domain.Drawings.Levels
{
	public interface IDrawingWithLevels : IDrawingWithOpacity
	{
		IDrawingLevel[] Levels { get; }

		event Action<IDrawingWithLevels> LevelsUpdated;
	}
}
