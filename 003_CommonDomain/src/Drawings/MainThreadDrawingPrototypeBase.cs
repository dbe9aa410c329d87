/*
 * In-memory counterpart of MainThreadDrawingBase for drawings that are not backed by a memento:
 * line dash, width, color, magnet type and lock state are held in its own properties and fields.
 * It implements both IMainThreadDrawing and IMainThreadDrawingPrototype and exposes the same
 * events and selection logic, so code written against IMainThreadDrawing, such as
 * LastEditedDrawingParametersMonitor, treats it the same way. It has no original drawing:
 * OriginalDrawingId is always null, and NullifyOriginalDrawingId does nothing.
 */
using System;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.Selection;
using Core.Framework.Extension.Extensions;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Drawings
{
	public abstract class MainThreadDrawingPrototypeBase : IMainThreadDrawing, IMainThreadDrawingPrototype
	{
		private bool _isLocked;
		private MagnetType _magnetType;

		public abstract DrawingType DrawingType { get; }

		public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;

	    protected MainThreadDrawingPrototypeBase(string symbolName, string instanceId, MagnetType magnetType,
			Color color, int lineWidth, int lineDash)
		{
			InstanceId = instanceId;
			SymbolName = symbolName;
			// The magnet type is written to the field rather than the property, so construction
			// does not raise SettingsChanged.
			_magnetType = magnetType;
			LineWidth = lineWidth;
			LineDash = lineDash;
			Color = color;
		}

		public string InstanceId { get; }
		public string OriginalDrawingId => null;
		public string SymbolName { get; }
		/// <summary>
		/// These are plain auto-properties. Their protected setters raise nothing, unlike the
		/// MagnetType and IsLocked setters.
		/// </summary>
		public int LineDash { get; protected set; }
		public int LineWidth { get; protected set; }
		public Color Color { get; protected set; }

		public MagnetType MagnetType
		{
			get { return _magnetType; }
			set
			{
				_magnetType = value;
				RaiseSettingsChanged();
			}
		}

		public bool IsLocked
		{
			get { return _isLocked; }
			set
			{
				_isLocked = value;
				RaiseSettingsChanged();
			}
		}

		public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
		{
			// Same rules as the memento-backed base: the main-thread path skips unchanged shapes,
			// while the UI-thread path below always raises.
			if (SelectedShape == selectedShape)
			{
				return;
			}
			SelectedShape = selectedShape;
			SelectedShapeChangedFromMainThread.Raise(this);
		}

		public void SetSelectedShapeFromUiThread(SelectedShape selectedShape)
		{
			SelectedShape = selectedShape;
			SelectedShapeUpdatedFromUiThread.Raise(this);
		}

		public void NullifyOriginalDrawingId()
		{
		}

		public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
		public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;
		public event Action<IMainThreadDrawing> SettingsChanged;
		public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
		public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

		public void RaisePointsUpdatedFromUIThread()
		{
			PointsUpdatedFromUiThread.Raise(this);
		}

		public void RaisePointsUpdatedFromMainThread()
		{
			PointsUpdatedFromMainThread.Raise(this);
		}

		public virtual void SetColorIncludingLevels(Color color)
		{
			// The base stores the value and raises SettingsChanged. An override has to raise it
			// too for the edit to reach the last-edited monitor.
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

		protected void RaiseSettingsChanged()
		{
			SettingsChanged.Raise(this);
		}
	}
}
