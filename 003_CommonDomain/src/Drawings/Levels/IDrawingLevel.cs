/*
 * One level of a drawing with levels: visibility, percentage and line style, all settable, plus an
 * event that passes the changed level.
 */
using Core.Framework.Extension.System;
using System;

namespace Common.Domain.Drawings.Levels
{
	public interface IDrawingLevel
	{
		bool IsDisplayed { get; set; }

		double Percentage { get; set; }

		int LineDash { get; set; }

		int LineWidth { get; set; }

		Color Color { get; set; }

		event Action<IDrawingLevel> LevelUpdated;
	}
}
