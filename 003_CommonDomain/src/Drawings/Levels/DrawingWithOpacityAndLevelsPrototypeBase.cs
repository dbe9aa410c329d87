using System;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension;
using Core.Framework.Extension.System;
 
namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Base prototype for pitchforks, Fibonacci levels.
	/// </summary>
	public abstract class DrawingWithOpacityAndLevelsPrototypeBase : DrawingWithOpacityPrototypeBase, IDrawingWithLevels
	{
		#region IDrawingWithLevels Members

		public event Action<IDrawingWithLevels> LevelsUpdated;

		public IDrawingLevel[] Levels { get; }

		/// <summary>
		/// Sets given color for all levels.
		/// </summary>
		/// <param name="color">Color to set.</param>
		public override void SetColorIncludingLevels(Color color)
		{
			// The drawing's own colour is set first, then each level.
			Color = color;
			// Level events are detached during the loop; otherwise each level change would raise
			// LevelsUpdated and SettingsChanged once more, one time per level.
			UnsubscribeFromAllLevels();
			foreach (IDrawingLevel level in Levels)
				level.Color = color;

			SubscribeToAllLevels();

			// A single notification for the whole batch, raised after the handlers are attached
			// again.
			LevelsUpdated.Raise(this);
			RaiseSettingsChanged();
		}

		/// <summary>
		/// Sets given line dash for all levels.
		/// </summary>
		/// <param name="lineDash">Line dash to set.</param>
		public override void SetLineDashIncludingLevels(int lineDash)
		{
			LineDash = lineDash;
			UnsubscribeFromAllLevels();

			foreach (IDrawingLevel level in Levels)
				level.LineDash = lineDash;

			SubscribeToAllLevels();

			LevelsUpdated.Raise(this);
			RaiseSettingsChanged();
		}

		/// <summary>
		/// Sets given line width for all levels.
		/// </summary>
		/// <param name="lineWidth">Line width to set.</param>
		public override void SetLineWidthIncludingLevels(int lineWidth)
		{
			LineWidth = lineWidth;
			UnsubscribeFromAllLevels();

			foreach (IDrawingLevel level in Levels)
				level.LineWidth = lineWidth;

			SubscribeToAllLevels();

			LevelsUpdated.Raise(this);
			RaiseSettingsChanged();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Listens to every given level from the start; the array is kept as passed, not copied.
		/// </summary>
		protected DrawingWithOpacityAndLevelsPrototypeBase(string symbolName, string instanceId, MagnetType magnetType, Color color, int opacity, int lineWidth, int lineDash, int maxOpacity, IDrawingLevel[] levels)
			: base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, maxOpacity)
		{
			Levels = levels;
			SubscribeToAllLevels();
		}

		#endregion

		#region Members

		private void SubscribeToAllLevels()
		{
			Levels.ForEach(level => level.LevelUpdated += OnLevelUpdated);
		}

		private void UnsubscribeFromAllLevels()
		{
			Levels.ForEach(level => level.LevelUpdated -= OnLevelUpdated);
		}

		/// <summary>
		/// Any single level change counts as a change to the whole levels set and to the drawing's
		/// settings.
		/// </summary>
		private void OnLevelUpdated(IDrawingLevel obj)
		{
			LevelsUpdated.Raise(this);
			RaiseSettingsChanged();
		}

		#endregion
	}
}
