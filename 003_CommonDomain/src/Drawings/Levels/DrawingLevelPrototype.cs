/*
 * Holds a detached copy of one level's five settings in its own fields, so edits made here change
 * neither the source level nor any memento. It can be built from a live IDrawingLevel or straight
 * from a DrawingLevelMemento, the latter turning the stored color memento into a Color the same
 * way DrawingLevel's getter does. Each setter ignores a value equal to the current one; otherwise
 * it stores the value and raises LevelUpdated with this instance, matching how DrawingLevel
 * notifies listeners.
 */
using System;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension;
using Core.Framework.Extension.System;
 
namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Prototype for ability to undo changes.
	/// </summary>
	public class DrawingLevelPrototype : IDrawingLevel
	{
		#region Fields

		/// <summary>
		/// Is level displayed or not.
		/// </summary>
		private bool _isDisplayed;

		/// <summary>
		/// Percentage value of current level.
		/// </summary>
		private double _percentage;

		/// <summary>
		/// Line Dash pattern.
		/// </summary>
		private int _lineDash;

		/// <summary>
		/// Line Width pattern.
		/// </summary>
		private int _lineWidth;

		/// <summary>
		/// Color of current level.
		/// </summary>
		private Color _color;

		#endregion

		#region Constructors

		/// <summary>
		/// Reads each property once and keeps no reference to drawingLevel, so later setter calls
		/// on the source do not reach these fields.
		/// </summary>
		public DrawingLevelPrototype(IDrawingLevel drawingLevel)
		{
			_color = drawingLevel.Color;
			_isDisplayed = drawingLevel.IsDisplayed;
			_lineDash = drawingLevel.LineDash;
			_lineWidth = drawingLevel.LineWidth;
			_percentage = drawingLevel.Percentage;
		}

		/// <summary>
		/// Same copy taken from persisted data: the ColorMemento is converted with ToPclColor,
		/// while the other values are copied as they are.
		/// </summary>
		public DrawingLevelPrototype(DrawingLevelMemento drawingLevelMemento)
		{
			_color = drawingLevelMemento.Color.ToPclColor();
			_isDisplayed = drawingLevelMemento.IsDisplayed;
			_lineDash = drawingLevelMemento.LineDash;
			_lineWidth = drawingLevelMemento.LineWidth;
			_percentage = drawingLevelMemento.Percentage;
		}

		#endregion

		#region IDrawingLevel Members

		/// <summary>
		/// Raised only by the setters below after a real change; the constructors fill the fields
		/// directly and raise nothing.
		/// </summary>
		public event Action<IDrawingLevel> LevelUpdated;

		public bool IsDisplayed
		{
			get { return _isDisplayed; }
			set
			{
				if (_isDisplayed == value)
					return;

				_isDisplayed = value;
				RaiseLevelUpdated();
			}
		}

		public double Percentage
		{
			get { return _percentage; }
			set
			{
				// The comparison is exact double equality, so a value such as 0.1 + 0.2 counts as
				// different from 0.3 and does raise LevelUpdated.
				if (_percentage == value)
					return;

				_percentage = value;
				RaiseLevelUpdated();
			}
		}

		public int LineDash
		{
			get { return _lineDash; }
			set
			{
				if (_lineDash == value)
					return;

				_lineDash = value;
				RaiseLevelUpdated();
			}
		}

		public int LineWidth
		{
			get { return _lineWidth; }
			set
			{
				if (_lineWidth == value)
					return;

				_lineWidth = value;
				RaiseLevelUpdated();
			}
		}

		public Color Color
		{
			get { return _color; }
			set
			{
				if (_color == value)
					return;

				_color = value;
				RaiseLevelUpdated();
			}
		}

		#endregion

		#region Members

		private void RaiseLevelUpdated()
		{
			LevelUpdated.Raise(this);
		}

		#endregion
	}
}
