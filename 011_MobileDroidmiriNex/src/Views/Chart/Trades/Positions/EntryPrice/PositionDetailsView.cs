/*
 * Draws a position's details label on a chart panel: a filled box holding the size and a
 * trade-side arrow, plus pips and profit between separators when expanded. Bound setters replace
 * the text or the arrow and invalidate, while IsExpanded rebuilds the drawable item array. The
 * panel context's Y transformation maps Price to a pixel row, and the view repositions itself
 * whenever the price, the context or that transformation changes. After each draw it raises
 * BoundsChanged so owners can read the new Bounds.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;

using System;
using Trades.PendingOrders;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using Drawing;
using Extensions;
using Mobile.Droid.miriNex.Extensions;
using global::Android.Content;
using global::Android.Content.Res;
using global::Android.Graphics;
using global::Android.Util;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using ViewModels.Chart;

public class PositionDetailsView : TradeInformationViewBase,
    IViewWithBounds,
    IPriceTransformationChangedListener
{
    /// <summary>
    /// These drawables live as long as the view and are reused in both modes, so pips and profit
    /// text set while compact is kept and shown once the view expands.
    /// </summary>
    private readonly DrawableText _drawablePips;
    private readonly DrawableText _drawableProfit;
    private readonly DrawableText _drawableSize;
    private readonly DrawableBitmap _drawableTradeSide;

    private bool _isExpanded;
    private IPanelContext? _panelContext;
    /// <summary>
    /// Read by GetFillPaint, so the box's fill color follows the trade side on the next draw.
    /// </summary>
    private Common.Domain.Traders.TradeSide _tradeSide;

    public PositionDetailsView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
        const int textColor = Resource.Color.Indicators_Default_Title_Normal;
        
        _drawableSize = DrawableTextFactory.Create(textColor, TextBoundsCache);
        _drawablePips = DrawableTextFactory.Create(textColor, TextBoundsCache);
        _drawableProfit = DrawableTextFactory.Create(textColor, TextBoundsCache);
        _drawableTradeSide = new();
    }

    public string Size
    {
        set
        {
            _drawableSize.Text = value;
            Invalidate();
        }
    }

    public Common.Domain.Traders.TradeSide TradeSide
    {
        set
        {
            _tradeSide = value;
            // The arrow bitmap is converted here, once per assignment, not on each draw.
            _drawableTradeSide.SetBitmap(Converters.TradeSideToArrowImageConverter.ToBitmap(Context, _tradeSide));
            Invalidate();
        }
    }

    public bool IsExpanded
    {
        set
        {
            // Skipping an equal value avoids rebuilding the item array and redrawing when a
            // binding repeats the same state.
            if (_isExpanded == value)
            {
                return;
            }

            _isExpanded = value;
            RecreateDrawableItems();
            Invalidate();
        }
    }

    public string Pips
    {
        set
        {
            _drawablePips.Text = value;
            Invalidate();
        }
    }
    
    public string Profit
    {
        set
        {
            _drawableProfit.Text = value;
            Invalidate();
        }
    }
    
    [SetToNullAfterBinding]
    public IPanelContext PanelContext
    {
        set
        {
            // The view unregisters from the old context before swapping, so it never listens to
            // two contexts. The position is recomputed at once, and a null context leaves the Y
            // position at -1.
            _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
            _panelContext = value;
            _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
            UpdatePriceInPixel();
        }
    }

    public void OnYTransformationChanged()
    {
        UpdatePriceInPixel();
    }

    /// <summary>
    /// Top and height come from the drawn rectangle, so the bounds follow the box rather than the
    /// full view height. The width is the whole view's width.
    /// </summary>
    public Bounds Bounds => Bounds.CreateByCoordinateAndSize(
        left: RectangleDrawResult.Bounds.Left,
        y: RectangleDrawResult.Bounds.Top,
        width: Width,
        height: (double) RectangleDrawResult.Bounds.Height
    );

    public event Action BoundsChanged;

    protected override void OnPriceChanged()
    {
        base.OnPriceChanged();
        
        UpdatePriceInPixel();
    }

    private void RecreateDrawableItems()
    {
        DrawableItems = CreateDrawableItems(Resources);
    }

    protected override Drawing.IDrawableItem[] CreateDrawableItems(Resources resources)
    {
        // Margins and separators need resources to be sized, so without them an empty item array
        // is returned.
        if (resources == null)
        {
            return Array.Empty<Drawing.IDrawableItem>();
        }

        return _isExpanded
            ? CreateItemsForExpandedMode(resources)
            : CreateItemsForCompactMode(resources);
    }

    private Drawing.IDrawableItem[] CreateItemsForCompactMode(Resources resources)
    {
        return new Drawing.IDrawableItem[]
        {
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawableSize.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources),
            _drawableTradeSide.ApplyResources(resources),
            MarginFactory.CreateSmall().ApplyResources(resources),
        };
    }

    /// <summary>
    /// Extends the compact sequence: the trailing small margin becomes a standard one, followed by
    /// separator, pips, separator and profit, each padded by big margins.
    /// </summary>
    private Drawing.IDrawableItem[] CreateItemsForExpandedMode(Resources resources)
    {
        return new Drawing.IDrawableItem[]
        {
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawableSize.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources),
            _drawableTradeSide.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources),
            DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawablePips.ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources),
            DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawableProfit.ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources),
        };
    }

    protected override Paint GetFillPaint()
    {
        var color = _tradeSide.ToColor(this);
        return Mobile.Droid.miriNex.Services.Cache.PaintCache.Instance.GetImmutableFillPaint(color);
    }

    protected override Paint GetRectangleStrokePaint()
    {
        return null;
    }

    protected override void OnDraw(Canvas canvas)
    {
        base.OnDraw(canvas);
        
        // Raised after every draw, not only when the geometry changes, so subscribers always get
        // the bounds as just drawn.
        BoundsChanged.Raise();
    }

    private void UpdatePriceInPixel()
    {
        var priceInPixel = GetPriceInPixel();
        SetPositionY(priceInPixel);
    }

    private float GetPriceInPixel()
    {
        // With no context or no Y transformation the result is -1. Otherwise the transformation's
        // pixel for Price is narrowed to float.
        return _panelContext?.YTransformation is {} transformation
            ? (float) transformation.GetPixelByPrice(Price)
            : -1;
    }
}
