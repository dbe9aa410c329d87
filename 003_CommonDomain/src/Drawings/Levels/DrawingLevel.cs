using System;
using Core.Framework.Extension.Extensions;
using Common.Domain.Extensions;
using Core.Framework.Extension;
using Core.Framework.Extension.System;
 
namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Live level that reads and writes straight through to its snapshot, so every change is saved
	/// without a separate copy step.
	/// </summary>
	public class DrawingLevel : IDrawingLevel
	{
		#region Fields

		/// <summary>
		/// 	Levels memento.
		/// </summary>
		private readonly DrawingLevelMemento _memento;

		#endregion

		#region Constructors

		public DrawingLevel(DrawingLevelMemento memento)
		{
			_memento = memento;
		}

		#endregion

		#region IDrawingLevel Members

		/// <summary>
		/// Event is raised when level is updated.
		/// </summary>
		public event Action<IDrawingLevel> LevelUpdated;

		/// <summary>
		/// Is level displayed or not.
		/// </summary>
		public bool IsDisplayed
		{
			get { return _memento.IsDisplayed; }
			set
			{
				// Setting an equal value is a no-op, so listeners are told only about real
				// changes.
				if (_memento.IsDisplayed == value)
					return;

				_memento.IsDisplayed = value;
				RaiseLevelUpdated();
			}
		}

		/// <summary>
		/// Percentage value of current level.
		/// </summary>
		public double Percentage
		{
			get { return _memento.Percentage; }
			set
			{
				if (_memento.Percentage == value)
					return;

				_memento.Percentage = value;
				RaiseLevelUpdated();
			}
		}

		public int LineDash
		{
			get { return _memento.LineDash; }
			set
			{
				if (_memento.LineDash == value)
					return;

				_memento.LineDash = value;
				RaiseLevelUpdated();
			}
		}

		public int LineWidth
		{
			get { return _memento.LineWidth; }
			set
			{
				if (_memento.LineWidth == value)
					return;
				_memento.LineWidth = value;
				RaiseLevelUpdated();
			}
		}

		/// <summary>
		/// Color of current level.
		/// </summary>
		public Color Color
		{
			get { return _memento.Color.ToPclColor(); }
			set
			{
				// Compared as converted colours, so setting the colour it already shows raises
				// nothing.
				if (_memento.Color.ToPclColor() == value)
					return;

				// Replaces the stored colour snapshot with a new one instead of changing the
				// existing one.
				_memento.Color = value.ToColorMemento();
				RaiseLevelUpdated();
			}
		}

		#endregion

		#region Members

		/// <summary>
		/// Raises when level is updated.
		/// </summary>
		private void RaiseLevelUpdated()
		{
			// Raised after the snapshot is written, so handlers read the new value.
			LevelUpdated.Raise(this);
		}

		#endregion
	}
}
