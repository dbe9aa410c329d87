/*
 * Base contract for every chart drawing. It covers identity, symbol, type, line style, magnet,
 * lock and selected shape. The setters, raise methods and events come in main-thread and UI-thread
 * pairs.
 */
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.Selection;
using Core.Framework.Extension.System;
using System;

namespace Common.Domain.Drawings
{
	public interface IMainThreadDrawing
	{
		string InstanceId { get; }
		string OriginalDrawingId { get; }
		string SymbolName { get; }
		DrawingType DrawingType { get; }
		int LineDash { get; }
		int LineWidth { get; }
		Color Color { get; }
		MagnetType MagnetType { get; set; }
		bool IsLocked { get; set; }
		SelectedShape SelectedShape { get; }

		/// <summary>
		/// Selection has one setter per thread; use the one matching the calling thread, since each
		/// is paired with its own event below.
		/// </summary>
		void SetSelectedShapeFromMainThread(SelectedShape selectedShape);

		void SetSelectedShapeFromUiThread(SelectedShape selectedShape);

		void NullifyOriginalDrawingId();

		event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
		event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;
		event Action<IMainThreadDrawing> SettingsChanged;
		event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
		event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

		/// <summary>
		/// Raise methods, like the events, are split by thread, so pick the one for the thread that
		/// changed the points.
		/// </summary>
		void RaisePointsUpdatedFromUIThread();

		void RaisePointsUpdatedFromMainThread();

		/// <summary>
		/// These are the only setters for Color, LineDash and LineWidth, which are read-only
		/// properties above.
		/// </summary>
		void SetColorIncludingLevels(Color color);

		void SetLineDashIncludingLevels(int lineDash);

		void SetLineWidthIncludingLevels(int lineWidth);
	}
}
