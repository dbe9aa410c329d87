using System;
using System.Linq;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence.Drawings;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension;
using Core.Framework.Extension.System;
 
namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Base class for MainThreadDrawings with levels.
	/// </summary>
	/// <typeparam name="TMemento">Type of drawing memento.</typeparam>
	public abstract class MainThreadDrawingWithOpacityAndLevels<TMemento> : MainThreadDrawingWithOpacity<TMemento>, IDrawingWithLevels
		where TMemento : DrawingMementoWithOpacityAndLevels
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
			Color = color;
			// Handlers are detached during the loop so the batch raises one update instead of one
			// per level.
			UnsubscribeFromAllLevels();
			foreach (var level in Levels)
				level.Color = color;

			SubscribeToAllLevels();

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

			foreach (var level in Levels)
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

			foreach (var level in Levels)
				level.LineWidth = lineWidth;

			SubscribeToAllLevels();

			LevelsUpdated.Raise(this);
			RaiseSettingsChanged();
		}

		#endregion

		#region Constructors

		protected MainThreadDrawingWithOpacityAndLevels(TMemento memento, string originalDrawingId, int maxOpacity)
			: base(memento, originalDrawingId, maxOpacity)
		{
			// Live levels wrap the drawing's own level snapshots, so changes reach the saved
			// drawing directly.
			var levels = memento.Levels.Select(levelMemento => new DrawingLevel(levelMemento)).ToArray();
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
		/// A single level change is reported as a change to the levels and to the drawing's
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
