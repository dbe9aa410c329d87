/*
 * Base for persisted drawings whose line dash, width, color, magnet type and lock state live in a
 * DrawingMemento rather than in fields, so each setting change writes straight into the memento.
 * The public setters for magnet type and lock, and the SetXIncludingLevels methods, raise
 * SettingsChanged after writing, which is how LastEditedDrawingParametersMonitor learns about
 * edits. Selection and point updates are reported through separate events named for the main
 * thread or the UI thread; the class itself does no thread switching.
 */
using System;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.Selection;
using Common.Domain.Extensions;
using Common.Domain.Persistence.Drawings;
using Core.Framework.Extension.Extensions;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Drawings
{
	public abstract class MainThreadDrawingBase<TMemento> : IMainThreadDrawing
		where TMemento : DrawingMemento
	{
		public abstract DrawingType DrawingType { get; }

		public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;
	    protected MainThreadDrawingBase(TMemento memento, string originalDrawingId)
		{
			Memento = memento;
			OriginalDrawingId = originalDrawingId;
			// SymbolName and InstanceId are read from the memento once, so a later reassignment of
			// the memento's values is not reflected here.
			SymbolName = memento.SymbolName;
			InstanceId = memento.InstanceId;
		}

		protected TMemento Memento { get; }
		public string OriginalDrawingId { get; private set; }

		public void NullifyOriginalDrawingId()
		{
			OriginalDrawingId = null;
		}


	
		public int LineDash
		{
			get { return Memento.LineDash; }
			// These protected setters raise no event; callers such as the SetXIncludingLevels
			// methods raise SettingsChanged themselves.
			protected set { Memento.LineDash = value; }
		}

		public int LineWidth
		{
			get { return Memento.LineWidth; }
			protected set { Memento.LineWidth = value; }
		}

		public Color Color
		{
			// The color is rebuilt from its memento form on every read and converted back on every
			// write.
			get { return Memento.Color.ToPclColor(); }
			protected set { Memento.Color = value.ToColorMemento(); }
		}

		public MagnetType MagnetType
		{
			get { return Memento.MagnetType; }
			// Unlike SetSelectedShapeFromMainThread, these setters fire SettingsChanged even when
			// the value is unchanged.
			set
			{
				Memento.MagnetType = value;
				RaiseSettingsChanged();
			}
		}

		public bool IsLocked
		{
			get { return Memento.IsLocked; }
			set
			{
				Memento.IsLocked = value;
				RaiseSettingsChanged();
			}
		}

		public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
		public event Action<IMainThreadDrawing> SettingsChanged;
		public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
		public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;
		public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;
		public string InstanceId { get; }
		public string SymbolName { get; }

		public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
		{
			// Main-thread selection changes are deduplicated, so setting the same shape raises
			// nothing.
			if (SelectedShape == selectedShape)
			{
				return;
			}
			SelectedShape = selectedShape;
			RaiseSelectedShapeChangedFromMainThread();
		}

		public void SetSelectedShapeFromUiThread(SelectedShape selectedShape)
		{
			// The UI-thread path has no equality check and always raises its event.
			SelectedShape = selectedShape;
			SelectedShapeUpdatedFromUiThread.Raise(this);
		}

		public void RaisePointsUpdatedFromUIThread()
		{
			PointsUpdatedFromUiThread.Raise(this);
		}

		public void RaisePointsUpdatedFromMainThread()
		{
			PointsUpdatedFromMainThread.Raise(this);
		}

		/// <summary>
		/// Subclasses may override these three methods. The base applies the value only to its own
		/// memento field and then raises SettingsChanged.
		/// </summary>
		public virtual void SetColorIncludingLevels(Color color)
		{
			Color = color;
			RaiseSettingsChanged();
		}

		public virtual void SetLineDashIncludingLevels(int lineDash)
		{
			LineDash = lineDash;
			RaiseSettingsChanged();
		}

		public virtual void SetLineWidthIncludingLevels(int lineWidth)
		{
			LineWidth = lineWidth;
			RaiseSettingsChanged();
		}

		private void RaiseSelectedShapeChangedFromMainThread()
		{
			SelectedShapeChangedFromMainThread.Raise(this);
		}

		protected void RaiseSettingsChanged()
		{
			SettingsChanged.Raise(this);
		}
	}
}
