/*
 * Renders a pending order's size text and order-type icon inside a chart rectangle, and adds a
 * grip icon while the order is selected. Each property setter stores its value, refreshes the
 * drawable or paints it affects, and calls Invalidate. IsSelected rebuilds the drawable item list,
 * while TradeSide and IsValidOrder recolor the grip, icon, text and outlines. Colors come from
 * GetOrderColor, which switches to a theme color for invalid orders; the same flag turns on the
 * base class's crossed-circle marker. BoundsChanged is raised after each draw so that listeners
 * can read the rectangle bounds.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Color = Android.Graphics.Color;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;

public class PendingOrderDetailsView : ClosableTradeInformationViewBase, IViewWithBounds
{
	private static readonly Argb _blackArgb = Argb.From(255, 0, 0, 0);

	/// <summary>
	/// The grip, type and size drawables are single instances reused by both layouts, so text,
	/// bitmap and paint changes carry over when the layout switches.
	/// </summary>
	private readonly DrawableBitmap _drawableGrip;

	private readonly DrawableBitmap _drawableOrderType;

	private readonly DrawableText _drawableSize;

	private readonly Color _invalidStateColor;

	private Color _backgroundColor;

	private bool _isSelected;

	private bool _isValidOrder;

	private PendingOrderTypeWithTradeSide _pendingOrderTypeWithTradeSide;

	private TradeSide _tradeSide;

	/// <summary>
	/// An invalid order shows the crossed-circle marker from the base class.
	/// </summary>
	protected override bool IsNeedToDrawInvalidStateImage => !_isValidOrder;

	public bool IsValidOrder
	{
		get => _isValidOrder;
		set
		{
			if (_isValidOrder != value)
			{
				_isValidOrder = value;
				// Needed because GetOrderColor reads _isValidOrder, so the grip, icon and text
				// paints must be rebuilt when validity flips.
				UpdateImagePaints();
				Invalidate();
			}
		}
	}

	public Color BackgroundColor
	{
		get => _backgroundColor;
		set
		{
			_backgroundColor = value;
			Invalidate();
		}
	}

	public bool IsSelected
	{
		get => _isSelected;
		set
		{
			if (_isSelected != value)
			{
				_isSelected = value;
				// Switches between the 5-item compact layout and the 7-item expanded layout; when
				// Resources is null nothing is rebuilt here.
				RecreateDrawableItems();
				Invalidate();
			}
		}
	}

	public TradeSide TradeSide
	{
		get => _tradeSide;
		set
		{
			_tradeSide = value;
			UpdateImagePaints();
			Invalidate();
		}
	}

	public string FormattedSize
	{
		get => _drawableSize.Text;
		set
		{
			_drawableSize.Text = value;
			Invalidate();
		}
	}

	public PendingOrderTypeWithTradeSide PendingOrderTypeWithTradeSide
	{
		get => _pendingOrderTypeWithTradeSide;
		set
		{
			_pendingOrderTypeWithTradeSide = value;
			// The icon bitmap depends on both the order type and the trade side.
			_drawableOrderType.SetBitmap(OrderTypeWithTradeSideToImageConverter.ToBitmap(base.Context, _pendingOrderTypeWithTradeSide));
			Invalidate();
		}
	}

	/// <summary>
	/// Left, top and height come from the last drawn rectangle and the width from the whole view,
	/// so the value reflects only the latest OnDraw.
	/// </summary>
	public Bounds Bounds => Bounds.CreateByCoordinateAndSize(base.RectangleDrawResult.Bounds.Left, base.RectangleDrawResult.Bounds.Top, base.Width, base.RectangleDrawResult.Bounds.Height);

	public event Action? BoundsChanged;

	public PendingOrderDetailsView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet)
	{
		_drawableSize = DrawableTextFactory.Create(2131034116, base.TextBoundsCache);
		_drawableOrderType = new DrawableBitmap();
		_drawableGrip = new DrawableBitmap();
		_drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(base.Context, 2131166112));
		_invalidStateColor = this.GetMaterialColor(2130903299);
	}

	protected override IDrawableItem[] CreateDrawableItems(Resources resources)
	{
		if (!_isSelected)
		{
			return CreateItemsForCompactMode(resources);
		}
		return CreateItemsForExpandedMode(resources);
	}

	private IDrawableItem[] CreateItemsForExpandedMode(Resources resources)
	{
		// Expanded order: standard margin, grip, big margin, size, standard margin, type icon,
		// small margin; this is the compact list with the grip and its big margin added after the
		// first margin.
		return new IDrawableItem[7]
		{
			MarginFactory.CreateStandard().ApplyResources(resources),
			_drawableGrip.ApplyResources(resources),
			MarginFactory.CreateBig().ApplyResources(resources),
			_drawableSize.ApplyResources(resources),
			MarginFactory.CreateStandard().ApplyResources(resources),
			_drawableOrderType.ApplyResources(resources),
			MarginFactory.CreateSmall().ApplyResources(resources)
		};
	}

	private IDrawableItem[] CreateItemsForCompactMode(Resources resources)
	{
		return new IDrawableItem[5]
		{
			MarginFactory.CreateStandard().ApplyResources(resources),
			_drawableSize.ApplyResources(resources),
			MarginFactory.CreateStandard().ApplyResources(resources),
			_drawableOrderType.ApplyResources(resources),
			MarginFactory.CreateSmall().ApplyResources(resources)
		};
	}

	private static Paint CreateGripPaint(Color color)
	{
		// A black source color with a SrcIn color filter draws the bitmap in the given color while
		// keeping its own alpha, so one paint tints both the grip and the type icon.
		PaintKey paintKey = new PaintKey(_blackArgb, 0f, FillType.Stroke, antiAlias: true, 0f, default(LineType), default(Cap?), dither: false, new ColorFilterSettings(color.AsArgb(), PorterDuffMode.SrcIn));
		return PaintCache.Instance.GetImmutablePaint(in paintKey);
	}

	protected override Paint GetFillPaint()
	{
		return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
	}

	protected override Paint GetCrossStrokePaint()
	{
		return PaintCache.Instance.GetImmutableStrokePaint(GetOrderColor());
	}

	protected override Paint GetRectangleStrokePaint()
	{
		// The rectangle outline and the close-button cross use the same order-colored stroke.
		return GetCrossStrokePaint();
	}

	private void RecreateDrawableItems()
	{
		if (base.Resources != null)
		{
			base.DrawableItems = CreateDrawableItems(base.Resources);
		}
	}

	protected override void OnDraw(Canvas canvas)
	{
		base.OnDraw(canvas);
		// Raised after every call, including when the base skipped drawing because the row was off
		// screen.
		this.BoundsChanged?.Invoke();
	}

	private void UpdateImagePaints()
	{
		Color orderColor = GetOrderColor();
		Paint paint = CreateGripPaint(orderColor);
		_drawableGrip.Paint = paint;
		_drawableOrderType.Paint = paint;
		// The text gets a paint of its own in the same color, built by PaintFactory.CreateForText.
		_drawableSize.SetPaintKey(PaintFactory.CreateForText(orderColor));
	}

	private Color GetOrderColor()
	{
		// An invalid order takes the theme color no matter which trade side it has.
		if (!_isValidOrder)
		{
			return _invalidStateColor;
		}
		return _tradeSide.ToColor(this);
	}
}
