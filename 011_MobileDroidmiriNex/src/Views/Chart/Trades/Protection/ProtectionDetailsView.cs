/*
 * Draws a protection level as a rectangle on the chart: a title, and in expanded states also pips
 * and profit separated by lines, with a grip, close button or error marker depending on
 * ProtectionViewModelState. Write-only setters feed in text, colors and state. The text setters
 * invalidate only on change, State rebuilds the drawable items, and ProtectionColor recolors every
 * text item and separator at once through shared paint containers. The base class's close button
 * shows only in Expanded and its crossed-circle marker only in Error. BoundsChanged is raised
 * after each draw so that listeners can read the drawn rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Color = Android.Graphics.Color;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Performance;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.Protection;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection;

public class ProtectionDetailsView : ClosableTradeInformationViewBase, IViewWithBounds
{
	private static readonly Argb _blackArgb = Argb.From(255, 0, 0, 0);
	private readonly DrawableBitmap _drawableGrip;
	private readonly DrawableText _drawablePips;
	private readonly DrawableText _drawableProfit;
	private readonly DrawableText _drawableTitle;
	/// <summary>
	/// Shared by every separator, so one SetPaintKey call recolors all of them.
	/// </summary>
	private readonly PaintContainer _separatorPaintContainer;
	/// <summary>
	/// Shared by the title, pips and profit texts, so one SetPaintKey call recolors all three.
	/// </summary>
	private readonly PaintContainer _textPaintContainer;
	private Color _backgroundColor;
	private Color _protectionColor;
	private ProtectionViewModelState _state;

	public string Title
	{
		set
		{
			if (_drawableTitle.Text != value)
			{
				_drawableTitle.Text = value;
				Invalidate();
			}
		}
	}

	public string Pips
	{
		set
		{
			if (_drawablePips.Text != value)
			{
				_drawablePips.Text = value;
				Invalidate();
			}
		}
	}

	public string Profit
	{
		set
		{
			if (_drawableProfit.Text != value)
			{
				_drawableProfit.Text = value;
				Invalidate();
			}
		}
	}

	public Color BackgroundColor
	{
		set
		{
			_backgroundColor = value;
			Invalidate();
		}
	}

	public ProtectionViewModelState State
	{
		set
		{
			if (_state != value)
			{
				_state = value;
				// The state picks the layout, so the item list has to be rebuilt before the
				// redraw.
				InvalidateDrawableItems();
				Invalidate();
			}
		}
	}

	protected override bool IsNeedToDrawCloseButton
	{
		get
		{
			if (base.IsNeedToDrawCloseButton)
			{
				// Needs both an executable single-tap command and the Expanded state; Dragging and
				// Error keep the grip but show no close button.
				return _state == ProtectionViewModelState.Expanded;
			}
			return false;
		}
	}

	/// <summary>
	/// Error is the only state that shows the crossed-circle marker.
	/// </summary>
	protected override bool IsNeedToDrawInvalidStateImage => _state == ProtectionViewModelState.Error;

	public Color ProtectionColor
	{
		set
		{
			// Assigned first because CreateGripPaint reads _protectionColor.
			_protectionColor = value;
			PaintKey paintKey = PaintFactory.CreateForText(_protectionColor);
			_textPaintContainer.SetPaintKey(in paintKey);
			paintKey = PaintFactory.CreateForChartLine(_protectionColor);
			_separatorPaintContainer.SetPaintKey(in paintKey);
			_drawableGrip.Paint = CreateGripPaint();
			Invalidate();
		}
	}

	/// <summary>
	/// Left, top and height come from the last drawn rectangle and the width from the whole view,
	/// so the value matches the latest OnDraw.
	/// </summary>
	public Bounds Bounds => Bounds.CreateByCoordinateAndSize(base.RectangleDrawResult.Bounds.Left, base.RectangleDrawResult.Bounds.Top, base.Width, base.RectangleDrawResult.Bounds.Height);

	public event Action? BoundsChanged;

	public ProtectionDetailsView(Context context, IAttributeSet? attributeSet = null)
		: base(context, attributeSet)
	{
		// The containers must exist before the DrawableText items that hold them are created.
		_textPaintContainer = new PaintContainer();
		_separatorPaintContainer = new PaintContainer();
		_drawableTitle = new DrawableText(_textPaintContainer, base.TextBoundsCache);
		_drawablePips = new DrawableText(_textPaintContainer, base.TextBoundsCache);
		_drawableProfit = new DrawableText(_textPaintContainer, base.TextBoundsCache);
		_drawableGrip = new DrawableBitmap();
		_drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(base.Context, 2131166112));
	}

	private Paint CreateGripPaint()
	{
		PaintKey paintKey = new PaintKey(_blackArgb, 0f, FillType.Stroke, antiAlias: true, 0f, default(LineType), default(Cap?), dither: false, new ColorFilterSettings(_protectionColor.AsArgb(), PorterDuffMode.SrcIn));
		return PaintCache.Instance.GetImmutablePaint(in paintKey);
	}

	private void InvalidateDrawableItems()
	{
		if (base.Resources != null)
		{
			base.DrawableItems = CreateDrawableItems(base.Resources);
		}
	}

	protected override IDrawableItem[] CreateDrawableItems(Resources resources)
	{
		// Padding is reapplied on each rebuild and falls back to 0 without Resources.
		_drawableGrip.SetVerticalPadding(base.Resources?.GetDimension(2131099674) ?? 0f);
		// These four states use the expanded layout and every other state the 3-item compact one;
		// ToArray runs the iterator at once, so _state is read when the items are built.
		if (_state == ProtectionViewModelState.Expanded || _state == ProtectionViewModelState.Dragging || _state == ProtectionViewModelState.DraggingWithProtectionExceedsMarginTmp || _state == ProtectionViewModelState.Error)
		{
			return CreateItemsForExpandedMode(resources).ToArray();
		}
		return CreateItemsForCompactMode(resources).ToArray();
	}

	private IEnumerable<IDrawableItem> CreateItemsForCompactMode(Resources resources)
	{
		// Compact layout: the title between two standard margins.
		yield return MarginFactory.CreateStandard().ApplyResources(resources);
		yield return _drawableTitle.ApplyResources(resources);
		yield return MarginFactory.CreateStandard().ApplyResources(resources);
	}

	private IEnumerable<IDrawableItem> CreateItemsForExpandedMode(Resources resources)
	{
		yield return MarginFactory.CreateStandard().ApplyResources(resources);
		// Expanded, Dragging, DraggingWithProtectionExceedsMarginTmp and Error reach here, and
		// each of them adds the grip on this path.
		if (_state == ProtectionViewModelState.Expanded || _state == ProtectionViewModelState.Dragging || _state == ProtectionViewModelState.DraggingWithProtectionExceedsMarginTmp || _state == ProtectionViewModelState.Error)
		{
			yield return _drawableGrip.ApplyResources(resources);
			yield return MarginFactory.CreateBig().ApplyResources(resources);
		}
		yield return _drawableTitle.ApplyResources(resources);
		// For DraggingWithProtectionExceedsMarginTmp the list is margin, grip, big margin, title,
		// big margin: 5 items. The other expanded states add pips and profit, each behind a
		// separator, for 13 items.
		if (_state != ProtectionViewModelState.DraggingWithProtectionExceedsMarginTmp)
		{
			yield return MarginFactory.CreateBig().ApplyResources(resources);
			// Each separator is a new item, but both draw with the shared separator paint.
			yield return DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources);
			yield return MarginFactory.CreateBig().ApplyResources(resources);
			yield return _drawablePips.ApplyResources(resources);
			yield return MarginFactory.CreateBig().ApplyResources(resources);
			yield return DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources);
			yield return MarginFactory.CreateBig().ApplyResources(resources);
			yield return _drawableProfit.ApplyResources(resources);
			yield return MarginFactory.CreateBig().ApplyResources(resources);
		}
		else
		{
			yield return MarginFactory.CreateBig().ApplyResources(resources);
		}
	}

	protected override Paint GetFillPaint()
	{
		return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
	}

	protected override Paint GetRectangleStrokePaint()
	{
		return GetCrossStrokePaint();
	}

	protected override Paint GetCrossStrokePaint()
	{
		// The rectangle outline and the close-button cross share this protection-colored stroke.
		return PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);
	}

	protected override void OnDraw(Canvas canvas)
	{
		base.OnDraw(canvas);
		// Raised after every draw, including when the base skipped drawing because the row was off
		// screen.
		this.BoundsChanged.Raise();
	}
}
