/*
 * Base class for chart row views that draw a list of drawable items in a rectangle centred on a
 * vertical pixel position set through SetPositionY. Subclasses supply the items and the paints.
 * OnAttachedToWindow builds the item list and the RectangleDrawer, and OnDraw stores the
 * RectangleDrawResult that subclasses read after calling it. Redraws are skipped while the
 * position stays off screen.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.Performance;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;

public abstract class TradeInformationViewBase : ViewWithMemoryTracking
{
	private bool _lastIsYPixelVisible;
	private double _price;
	private RectangleDrawer _rectangleDrawer;
	/// <summary>
	/// Set only by a successful OnDraw; until then it holds its default value.
	/// </summary>
	protected RectangleDrawResult RectangleDrawResult;

	protected IDrawableItem[] DrawableItems { get; set; } = Array.Empty<IDrawableItem>();

	/// <summary>
	/// Measured text bounds, which subclasses share across their text items.
	/// </summary>
	protected readonly Dictionary<StringPaintKeyKey, Rect> TextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

	/// <summary>
	/// -1 counts as off screen, so nothing is drawn until a position inside the view is set.
	/// </summary>
	protected float YPixel = -1f;

	public double Price
	{
		get
		{
			return _price;
		}
		set
		{
			if (_price != value)
			{
				_price = value;
				Invalidate();
				OnPriceChanged();
			}
		}
	}

	protected TradeInformationViewBase(Context context, IAttributeSet attrs)
		: base(context, attrs)
	{
	}

	protected virtual void OnPriceChanged()
	{
	}

	protected override void OnAttachedToWindow()
	{
		base.OnAttachedToWindow();
		if (base.Resources == null)
		{
			return;
		}
		// Keeps any item list that a subclass has already built, and builds the list here only
		// when it is still empty.
		if (DrawableItems.Length == 0)
		{
			DrawableItems = CreateDrawableItems(base.Resources);
		}
		_rectangleDrawer = new RectangleDrawer(base.Resources);
	}

	protected abstract IDrawableItem[] CreateDrawableItems(Resources resources);

	protected override void OnDraw(Canvas canvas)
	{
		using (SystemTrace.Measure())
		{
			if (!IsInVisibleArea(YPixel) || _rectangleDrawer == null || canvas == null)
			{
				return;
			}
			Paint rectangleStrokePaint = GetRectangleStrokePaint();
			Paint fillPaint = GetFillPaint();
			RectangleDrawResult = _rectangleDrawer.DrawFromRectangleCenter(DrawableItems, canvas, YPixel, rectangleStrokePaint, fillPaint);
			_lastIsYPixelVisible = true;
		}
	}

	private void InvalidateIfNeeded(float yPixel)
	{
		bool flag = IsInVisibleArea(yPixel);
		// Example in a view 500 high: moving from -50 to -20 does nothing, since the row is hidden
		// both times. Moving to 100 makes it visible and redraws, and every later move while
		// visible redraws. Moving back to -10 triggers one last redraw, which clears the row.
		if (_lastIsYPixelVisible != flag || flag)
		{
			_lastIsYPixelVisible = flag;
			Invalidate();
		}
	}

	protected abstract Paint GetFillPaint();

	protected abstract Paint GetRectangleStrokePaint();

	public void SetPositionY(float yPixel)
	{
		if (YPixel != yPixel)
		{
			YPixel = yPixel;
			InvalidateIfNeeded(yPixel);
		}
	}

	protected bool IsInVisibleArea(float yPixel)
	{
		// Both ends are inclusive, so 0 and Height count as visible; NaN fails both comparisons
		// and counts as hidden.
		if (!(yPixel < 0f))
		{
			return yPixel <= (float)base.Height;
		}
		return false;
	}
}
