/*
 * Draws a trade information rectangle, and can add a close button to its right and a
 * crossed-circle marker near its right edge. Taps on the close button become single-tap or
 * double-tap commands. OnAttachedToWindow loads the drawer and the dimensions that OnDraw needs,
 * so no button or marker is drawn before the view is attached. OnDraw places the button from the
 * rectangle width measured by the base class and stores the button bounds, which OnTouchEvent
 * later hit-tests. Subclasses choose what is shown through the two virtual flags and supply the
 * cross paint.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Common.Domain.Chart;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.ViewModels.Extensions;
using RectangleF = System.Drawing.RectangleF;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;

public abstract class ClosableTradeInformationViewBase : TradeInformationViewBase
{
	/// <summary>
	/// Loaded once in the constructor and drawn only by DrawInvalidStateImageIfNeed.
	/// </summary>
	private readonly Bitmap _crossedCircleBitmap;
	private float _bigMargin;
	/// <summary>
	/// Refreshed only while the close button is drawn, and OnTouchEvent tests it only while
	/// IsNeedToDrawCloseButton is true.
	/// </summary>
	private RectangleF _closeButtonBounds;
	private CloseButtonDrawer _closeButtonDrawer;
	private float _closeButtonMarginStart;
	private float _crossedCircleSize;
	/// <summary>
	/// Time of the previous tap on the button that did not fire the single-tap command; a further
	/// such tap within ChartConstants.DoubleClickTimeOut fires the double-tap command and clears
	/// it.
	/// </summary>
	private DateTime? _lastDoubleTapTime;
	private DateTime? _lastSingleTapTime;
	private float _yAxisWidth;

	public IMobileCommand CloseSingleTapCommand { get; set; }

	public IMobileCommand CloseDoubleTapCommand { get; set; }

	/// <summary>
	/// With no single-tap command set this is false, so the button is neither drawn nor tappable.
	/// </summary>
	protected virtual bool IsNeedToDrawCloseButton => CloseSingleTapCommand?.CanExecute() ?? false;

	protected virtual bool IsNeedToDrawInvalidStateImage => false;

	protected ClosableTradeInformationViewBase(Context context, IAttributeSet attrs)
		: base(context, attrs)
	{
		_crossedCircleBitmap = BitmapCache.GetByVectorResourceId(base.Context, 2131165934);
	}

	protected abstract Paint GetCrossStrokePaint();

	protected override void OnAttachedToWindow()
	{
		base.OnAttachedToWindow();
		_closeButtonDrawer = new CloseButtonDrawer(base.Resources);
		// Each dimension falls back to 0 when Resources is null.
		_closeButtonMarginStart = base.Resources?.GetDimension(2131099677) ?? 0f;
		_yAxisWidth = base.Resources?.GetDimension(2131099687) ?? 0f;
		_bigMargin = base.Resources?.GetDimension(2131099672) ?? 0f;
		_crossedCircleSize = base.Resources?.GetDimension(2131099673) ?? 0f;
	}

	protected override void OnDraw(Canvas canvas)
	{
		// Nothing is drawn, not even the base rectangle, while YPixel is outside 0..Height.
		if (!IsInVisibleArea(base.YPixel) || canvas == null)
		{
			return;
		}
		base.OnDraw(canvas);
		if (IsNeedToDrawCloseButton && _closeButtonDrawer != null)
		{
			Paint crossStrokePaint = GetCrossStrokePaint();
			Paint rectangleStrokePaint = GetRectangleStrokePaint();
			Paint fillPaint = GetFillPaint();
			// Uses the rectangle width that base.OnDraw has just measured, so this has to come
			// after that call; the button starts one margin to the right of the rectangle.
			float xPosition = base.RectangleDrawResult.TotalWidth + _closeButtonMarginStart;
			CloseButtonDrawResult closeButtonDrawResult = _closeButtonDrawer.Draw(canvas, xPosition, base.YPixel, fillPaint, rectangleStrokePaint, crossStrokePaint);
			_closeButtonBounds = closeButtonDrawResult.Bounds;
		}
		DrawInvalidStateImageIfNeed(canvas);
	}

	private void DrawInvalidStateImageIfNeed(Canvas canvas)
	{
		if (IsNeedToDrawInvalidStateImage)
		{
			// For example, with Right 1000, marker size 40, big margin 16 and axis width 120, x is
			// 824; with YPixel 300, y is 280, which centres the marker on the row.
			float x = (float)base.Right - _crossedCircleSize - _bigMargin - _yAxisWidth;
			float y = base.YPixel - _crossedCircleSize * 0.5f;
			canvas.DrawBitmap(_crossedCircleBitmap, x, y, GetFillPaint());
		}
	}

	public override bool OnTouchEvent(MotionEvent e)
	{
		float x = e?.GetX() ?? 0f;
		float y = e?.GetY() ?? 0f;
		// RectangleF is a struct, so inflating this local copy widens the hit area without
		// changing the stored bounds.
		RectangleF closeButtonBounds = _closeButtonBounds;
		closeButtonBounds.Inflate((float)((double)10).ToPixels(), (float)((double)10).ToPixels());
		if (IsNeedToDrawCloseButton && closeButtonBounds.Contains(x, y))
		{
			// Sequence when each tap comes within the timeout of the previous tap: the first tap
			// runs the single-tap command and starts the timer. The second tap skips this branch
			// and records _lastDoubleTapTime. The third tap falls inside both windows, so the
			// double-tap command runs.
			if (!_lastSingleTapTime.HasValue || DateTime.Now - _lastSingleTapTime.Value > ChartConstants.DoubleClickTimeOut)
			{
				IMobileCommand closeSingleTapCommand = CloseSingleTapCommand;
				if (closeSingleTapCommand != null && closeSingleTapCommand.CanExecute())
				{
					closeSingleTapCommand.Execute();
					_lastSingleTapTime = DateTime.Now;
					return base.OnTouchEvent(e);
				}
			}
			// Also reached when the single-tap command is null or cannot execute, so in that case
			// repeated taps still reach the double-tap path.
			if (_lastDoubleTapTime.HasValue && DateTime.Now - _lastDoubleTapTime.Value < ChartConstants.DoubleClickTimeOut)
			{
				IMobileCommand closeDoubleTapCommand = CloseDoubleTapCommand;
				if (closeDoubleTapCommand != null && closeDoubleTapCommand.CanExecute())
				{
					closeDoubleTapCommand.Execute();
				}
				_lastDoubleTapTime = null;
			}
			else
			{
				_lastDoubleTapTime = DateTime.Now;
			}
		}
		return base.OnTouchEvent(e);
	}
}
