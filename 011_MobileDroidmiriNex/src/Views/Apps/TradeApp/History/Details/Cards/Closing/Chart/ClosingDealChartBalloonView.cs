/*
 * Self-drawn balloon that shows a trade's side title, pips and profit in a bordered box on the
 * closing-deal chart. Texts and colors are set through properties, which update paint keys and
 * invalidate. PrepareItems must run after that to create the ordered drawable items and the
 * rectangle drawer; until then MeasureBounds returns an empty rectangle and OnDraw draws nothing.
 * The rectangle drawer lays the items out in a box stroked in the protection color and filled with
 * the theme surface color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.Performance;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;
using R = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    public sealed class ClosingDealChartBalloonView : ViewWithMemoryTracking
    {
        /// <summary>
        /// Shared by all three text items, so text bounds measured for a string and paint key are
        /// reused across them.
        /// </summary>
        readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        readonly Color _backgroundColor;
        readonly DrawableBitmap _drawableGrip;
        readonly DrawableText _drawablePips;
        readonly DrawableText _drawableProfit;
        readonly DrawableText _drawableTitle;
        /// <summary>
        /// One container feeds both separators built in CreateDrawableItems, so a new
        /// ProtectionColor recolors both at once.
        /// </summary>
        readonly PaintContainer _separatorPaintContainer;
        /// <summary>
        /// Its key is set by UpdateTextPaints from the protection color and text size, and it is
        /// handed to every text item at construction.
        /// </summary>
        readonly PaintContainer _textPaintContainer;

        Color _protectionColor;
        RectangleDrawer _rectangleDrawer;

        /// <summary>
        /// Starts as an empty array so it is never null. PrepareItems fills it once, and later
        /// calls keep the same items.
        /// </summary>
        private IDrawableItem[] DrawableItems { get; set; } = Array.Empty<IDrawableItem>();

        public ClosingDealChartBalloonView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
            _textPaintContainer = new PaintContainer();
            _separatorPaintContainer = new PaintContainer();

            _drawableTitle = new DrawableText(_textPaintContainer, _textBoundsCache);
            _drawablePips = new DrawableText(_textPaintContainer, _textBoundsCache);
            _drawableProfit = new DrawableText(_textPaintContainer, _textBoundsCache);

            _drawableGrip = new DrawableBitmap();
            _drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Mobile.Droid.miriNex.Resource.DrawablesVector.GripHandleSide));

            _backgroundColor = this.GetMaterialColor(Mobile.Droid.miriNex.Resource.Attribute.colorSurface);

            // _textSize starts at zero, so this assignment passes the equality check and runs
            // InitItemsToDraw and UpdateTextPaints. At this point the protection color still has
            // its default value.
            TextSize = ApplicationContext.Instance.Resources.GetDimension(R.Dimension.LargeText);

            // UpdateImagePaints sets text keys without a size, then InitItemsToDraw replaces them
            // on the same three items. The items therefore end with keys that include TextSize.
            UpdateImagePaints();
            InitItemsToDraw();
        }

        public float TextSize
        {
            get => _textSize;
            set
            {
                // An unchanged size is skipped so the paint keys are not rebuilt. A new size
                // refreshes the side-colored text keys and the shared text container but does not
                // invalidate.
                if (_textSize == value)
                {
                    return;
                }

                _textSize = value;
                InitItemsToDraw();
                UpdateTextPaints();
            }
        }

        private float _textSize;

        public TradeSide TradeSide
        {
            get => _tradeSide;
            set
            {
                // There is no equality check here: every assignment recolors the three text items
                // in the side's color and schedules a redraw.
                _tradeSide = value;
                InitItemsToDraw();
                Invalidate();
            }
        }

        private TradeSide _tradeSide;

        public string Title
        {
            set
            {
                // Unchanged text is ignored so no redraw is requested; Pips and Profit follow the
                // same pattern.
                if (_drawableTitle.Text == value)
                {
                    return;
                }

                _drawableTitle.Text = value;
                Invalidate();
            }
        }

        public string Pips
        {
            set
            {
                if (_drawablePips.Text == value)
                {
                    return;
                }

                _drawablePips.Text = value;
                Invalidate();
            }
        }

        public string Profit
        {
            set
            {
                if (_drawableProfit.Text == value)
                {
                    return;
                }

                _drawableProfit.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Write-only. The protection color drives the shared text container, both separators, the
        /// grip's tint paint and, through the paint cache, the box stroke drawn in OnDraw.
        /// </summary>
        public Color ProtectionColor
        {
            set
            {
                _protectionColor = value;
                UpdateTextPaints();

                var paintKey = PaintFactory.CreateForChartLine(_protectionColor);
                _separatorPaintContainer.SetPaintKey(in paintKey);
                _drawableGrip.Paint = CreateGripPaint();

                Invalidate();
            }
        }

        void UpdateTextPaints()
        {
            var paintKey = PaintFactory.CreateForText(_protectionColor, TextSize);
            _textPaintContainer.SetPaintKey(in paintKey);
        }

        /// <summary>
        /// All three text items get the same side color at the current TextSize. For example, a new
        /// TextSize of 42 yields three keys of size 42 in that side's color.
        /// </summary>
        private void InitItemsToDraw()
        {
            var tradeSideColor = TradeSide.ToColor(this);

            var pipsPaintKey = PaintFactory.CreateForText(tradeSideColor, TextSize);
            _drawablePips.SetPaintKey(in pipsPaintKey);

            var profitPaintKey = PaintFactory.CreateForText(tradeSideColor, TextSize);
            _drawableProfit.SetPaintKey(in profitPaintKey);

            var titlePaintKey = PaintFactory.CreateForText(tradeSideColor, TextSize);
            _drawableTitle.SetPaintKey(in titlePaintKey);
        }

        /// <summary>
        /// Does nothing without Resources. Items are built only on the first successful call, and
        /// they keep pointing at the DrawableText fields, so later text changes still show. A fresh
        /// RectangleDrawer is made on every call.
        /// </summary>
        public void PrepareItems()
        {
            if (Resources == null)
            {
                return;
            }

            if (DrawableItems.Length == 0)
            {
                DrawableItems = CreateDrawableItems(Resources);
            }

            _rectangleDrawer = new RectangleDrawer(Resources);
        }

        /// <summary>
        /// Returns a rectangle anchored at the origin that reaches the far corner of the measured
        /// area, so any offset the drawer reports becomes extra size. For example, measured X 4,
        /// Width 100, Y 2 and Height 60 give 104 by 62.
        /// </summary>
        public RectangleF MeasureBounds()
        {
            if (_rectangleDrawer == null)
            {
                return default;
            }

            var measured = _rectangleDrawer.MeasureBounds(DrawableItems, GetRectangleStrokePaint());
            return new RectangleF(
                0,
                0,
                measured.X + measured.Width,
                measured.Y + measured.Height);
        }

        /// <summary>
        /// Sets side-colored text keys with no explicit size; in the constructor InitItemsToDraw
        /// replaces them right after.
        /// </summary>
        private void UpdateImagePaints()
        {
            var tradeSideColor = TradeSide.ToColor(this);

            var pipsPaintKey = PaintFactory.CreateForText(tradeSideColor);
            _drawablePips.SetPaintKey(in pipsPaintKey);

            var profitPaintKey = PaintFactory.CreateForText(tradeSideColor);
            _drawableProfit.SetPaintKey(in profitPaintKey);

            var titlePaintKey = PaintFactory.CreateForText(tradeSideColor);
            _drawableTitle.SetPaintKey(in titlePaintKey);
        }

        private static readonly Core.Framework.Extension.System.Argb _blackArgb = Core.Framework.Extension.System.Argb.From(255, 0, 0, 0);

        /// <summary>
        /// Skips drawing until PrepareItems has created the rectangle drawer. The drawing call is
        /// wrapped in a trace measurement scope.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null || _rectangleDrawer == null)
            {
                return;
            }

            using (SystemTrace.Measure())
            {
                var rectangleStrokePaint = GetRectangleStrokePaint();
                var fillPaint = GetFillPaint();
                _rectangleDrawer.DrawFromRectangleTop(DrawableItems, canvas, rectangleStrokePaint, fillPaint);
            }
        }

        /// <summary>
        /// Builds a fill paint whose Multiply color filter tints the grip bitmap with the
        /// protection color on an opaque black base. The immutable paint comes from the shared
        /// cache keyed by these settings.
        /// </summary>
        private Paint CreateGripPaint()
        {
            var paintKey = new PaintKey(
                color: _blackArgb,
                strokeWidth: 0F,
                fillType: FillType.Fill,
                antiAlias: true,
                lineType: default,
                cap: default,
                colorFilterSettings: new ColorFilterSettings(_protectionColor.AsArgb(), PorterDuffMode.Multiply),
                lineJoin: default);

            return PaintCache.Instance.GetImmutablePaint(in paintKey);
        }

        /// <summary>
        /// Sets the grip's vertical padding, then returns eleven items in drawing order. The order
        /// is a standard margin, the title, then separator, pips, separator and profit, each
        /// flanked by big margins. Each item resolves its dimensions from the given resources.
        /// </summary>
        private IDrawableItem[] CreateDrawableItems(Resources resources)
        {
            _drawableGrip.SetVerticalPadding(resources.GetDimension(Mobile.Droid.miriNex.Resource.Dimension.VerySmallMarginTripleAndHalf));

            return new IDrawableItem[]
            {
                MarginFactory
                    .CreateStandard()
                    .ApplyResources(resources),

                _drawableTitle.ApplyResources(resources),

                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),

                DrawableSeparatorFactory
                    .CreateForProtection(_separatorPaintContainer)
                    .ApplyResources(resources),

                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),

                _drawablePips.ApplyResources(resources),

                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),

                DrawableSeparatorFactory
                    .CreateForProtection(_separatorPaintContainer)
                    .ApplyResources(resources),

                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),

                _drawableProfit.ApplyResources(resources),

                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources)
            }.ToArray();
        }

        Paint GetFillPaint()
        {
            return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
        }

        /// <summary>
        /// The box stroke uses the protection color, the same color as the separators.
        /// </summary>
        Paint GetRectangleStrokePaint()
        {
            return GetCrossStrokePaint();
        }

        Paint GetCrossStrokePaint()
        {
            return PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);
        }
    }
}
