/*
 * Draws a protection marker at a fixed pixel distance from the entry price on a chart panel: a
 * vertical line from the entry price to the marker, then a rounded rectangle holding a grip bitmap
 * and the title. The panel context's Y transformation maps prices to pixels. A change to it, or to
 * the entry price, title, direction coefficient or background color, invalidates the view. Each
 * successful OnDraw first runs CanDraw, which places the marker and turns its pixel back into
 * DirtyPrice. The drawing pass then stores the rectangle as Bounds, so both events fire from
 * drawing. Dimensions and the text paint key are loaded only in OnAttachedToWindow, so they stay
 * unset until the view is attached.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Common.Domain.Chart;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Views.Canvas;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Performance;
using Mobile.ViewModels.Extensions;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class FakeProtectionDetailsView : ViewWithMemoryTracking, IPriceTransformationChangedListener, IViewWithBounds
    {
        #region Constructors

        public FakeProtectionDetailsView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            // The grip bitmap is loaded once here, and its width and height drive both the
            // vertical size of the rectangle and the position of the title.
            _gripBitmap = BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.ic_drag_grip);
        }

        #endregion

        #region Public properties

        [SetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            set
            {
                // Unsubscribe from the previous context before replacing it, so the old panel's
                // transformation changes stop invalidating this view; assigning null just
                // detaches.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                Invalidate();
            }
        }

        public string Title
        {
            set
            {
                if (_title == value)
                {
                    return;
                }

                _title = value;

                Invalidate();
            }
        }

        /// <summary>
        /// This value multiplies the 40 dp offset in CanDraw, so its sign picks the side of the
        /// entry price. With 1 the marker is 40 dp above the entry pixel, because screen Y grows
        /// downward; with -1 it is below, and with 0 it sits on the entry price.
        /// </summary>
        public int DirectionCoefficient
        {
            set
            {
                if (_directionCoefficient == value)
                {
                    return;
                }

                _directionCoefficient = value;

                Invalidate();
            }
        }

        // property should be binded
        public double DirtyPrice
        {
            get => _dirtyPrice;
            // Only CanDraw sets this, during drawing. The equality check stops DirtyPriceChanged
            // from firing on every redraw while the marker's price stays the same.
            private set
            {
                if (_dirtyPrice == value)
                {
                    return;
                }

                _dirtyPrice = value;

                DirtyPriceChanged.Raise();
            }
        }

        public double EntryPrice
        {
            set
            {
                if (_entryPrice == value)
                {
                    return;
                }

                _entryPrice = value;

                Invalidate();
            }
        }

        /// <summary>
        /// There is no equality check here, so every assignment triggers a redraw.
        /// </summary>
        public Color BackgroundColor
        {
            set
            {
                _backgroundColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// This is called through the PriceTransformationChangedEvent registration made in the
        /// PanelContext setter, so the marker follows a new price-to-pixel mapping.
        /// </summary>
        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        public event Action? DirtyPriceChanged;

        public Bounds? Bounds
        {
            get => _bounds;
            // BoundsChanged fires on every assignment, even when the value is equal, and OnDraw
            // assigns it on each completed draw.
            private set
            {
                _bounds = value;
                BoundsChanged.Raise();
            }
        }

        public event Action? BoundsChanged;

        #endregion

        #region Overrides

        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);

            if (visibility == ViewStates.Visible)
            {
                Invalidate();
            }
        }

        protected override void OnAttachedToWindow()
        {
            // Styles are reloaded on every attach; until the first attach the margins, corner
            // radius and paddings are zero and the text paint key is default.
            ApplyStyles();
            base.OnAttachedToWindow();
        }

        #endregion

        #region Private methods

        private void ApplyStyles()
        {
            // Without Resources the dimension fields keep their previous values, but the color and
            // the text paint key are still refreshed.
            if (Resources != null)
            {
                _verticalLineLeftOffset = Resources.GetDimension(Resource.Dimension.render_positions_vertical_line_left_offset);
                _standardMargin = Resources.GetDimension(Resource.Dimension.content_standard_margin);
                _cornerRadius = Resources.GetDimension(Resource.Dimension.control_corner_radius);
                _bigMargin = Resources.GetDimension(Resource.Dimension.content_big_margin);
                _gripVerticalPadding = Resources.GetDimension(Resource.Dimension.decoration_grip_vertical_padding);
            }

            _protectionColor = new Color(ChartConstants.ReadyToCreateProtectionColor.ToArgb());
            _textPaintKey = PaintFactory.CreateForText(_protectionColor);
        }

        private Paint CreateGripPaint()
        {
            // An opaque black fill with a SrcAtop color filter in the protection color tints the
            // grip bitmap's visible pixels with the protection color.
            PaintKey paintKey = new(
                color: _blackArgb,
                strokeWidth: 0,
                fillType: FillType.Fill,
                antiAlias: true,
                colorFilterSettings: new ColorFilterSettings(_protectionColor.AsArgb(), PorterDuffMode.SrcAtop)
            );

            return PaintCache.Instance.GetImmutablePaint(in paintKey);
        }

        private Paint GetFillPaint() =>
            PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);

        private Paint GetRectangleStrokePaint() =>
            PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);

        protected override void OnDraw(Canvas? canvas)
        {
            if (canvas == null)
            {
                return;
            }

            using (SystemTrace.Measure())
            {
                // CanDraw fails when there is no transformation or the marker falls outside the
                // view height; Bounds then keeps its last value.
                if (!CanDraw(out float yPixel, out float entryPriceInPixel))
                {
                    return;
                }

                // Without a title nothing is drawn, although CanDraw has already updated
                // DirtyPrice.
                if (string.IsNullOrEmpty(_title))
                {
                    return;
                }

                Paint textPaint = PaintCache.Instance.GetImmutablePaint(_textPaintKey);

                // The cache dictionary is passed along so repeated measurements across redraws can
                // reuse stored bounds.
                Rect textBounds = _textPaintKey.GetTextBounds(_title.ToUpper(), _boundsCache);

                // vertical margins between title and rectangle edges
                float verticalMargins = _gripVerticalPadding * 2 + _gripBitmap.Height;
                // vertical inner padding
                float verticalInnerPadding = verticalMargins - textBounds.Height();
                // The rectangle is centered on yPixel. With grip padding 4, grip height 16 and
                // text height 10, verticalMargins is 24 and inner padding is 14; at yPixel 200
                // this gives top 188, bottom 212 and text baseline 205.
                float rectTop = yPixel - verticalMargins * .5f;
                float rectBottom = rectTop + verticalMargins;

                // Layout runs left to right. With big margin 16, standard margin 8, grip width 12
                // and text width 50, the grip spans 24–36, the title 52–102 and the rectangle
                // 16–118.
                float artGripLeft = _bigMargin + _standardMargin;
                float artGripRight = artGripLeft + _gripBitmap.Width;
                float titleLeft = artGripRight + _bigMargin;
                float titleRight = titleLeft + textBounds.Width();
                float textY = rectBottom - verticalInnerPadding * .5f;
                float rectRight = titleRight + _bigMargin;

                // This rectangle is used only to publish the touch bounds at the end of the draw.
                RectF2 rect = new(_bigMargin, rectTop, rectRight, rectBottom);

                Paint fillPaint = GetFillPaint();
                Paint strokeRectanglePaint = GetRectangleStrokePaint();
                Paint gripPaint = CreateGripPaint();

                // line
                canvas.DrawLine(_verticalLineLeftOffset, entryPriceInPixel, _verticalLineLeftOffset, yPixel, strokeRectanglePaint);

                // rectangle
                canvas.DrawRoundRect(_bigMargin, rectTop, rectRight, rectBottom, _cornerRadius, _cornerRadius, fillPaint);
                // The stroke is drawn after the fill so the outline stays on top of it.
                canvas.DrawRoundRect(_bigMargin, rectTop, rectRight, rectBottom, _cornerRadius, _cornerRadius, strokeRectanglePaint);

                // artefact grip
                float artGripTop = rectTop + _gripVerticalPadding;
                // Because the rectangle height is twice the padding plus the grip height,
                // offsetting by one padding centers the grip vertically.
                canvas.DrawBitmap(_gripBitmap, artGripLeft, artGripTop, gripPaint);

                // text
                canvas.DrawText(_title ?? "", titleLeft, textY, textPaint);

                // bounds for touch
                Bounds = Bounds.CreateByCoordinateAndSize(rect.Left, rect.Top, rect.Width(), rect.Height());
            }
        }

        /// <summary>
        /// Both outputs are zeroed first so they are assigned even on the early false returns.
        /// </summary>
        private bool CanDraw(out float yPixel, out float entryPriceInPixel)
        {
            entryPriceInPixel = 0;
            yPixel = 0;

            IYTransformation? yTransformation = _panelContext?.YTransformation;
            if (yTransformation == null)
            {
                return false;
            }

            // The offset is a constant 40 dp converted to pixels and scaled by the direction
            // coefficient.
            var distanceFromEntryPriceInPixels = (float)(_directionCoefficient * 40d.ToPixels());

            entryPriceInPixel = (float)yTransformation.GetPixelByPrice(_entryPrice);
            yPixel = entryPriceInPixel - distanceFromEntryPriceInPixels;
            // Height is this view's height; a marker outside 0..Height is not drawn, and
            // DirtyPrice keeps its old value.
            if (yPixel < 0f || yPixel > Height)
            {
                return false;
            }

            // The marker's center pixel is converted back into a price, which raises
            // DirtyPriceChanged when the price differs.
            DirtyPrice = yTransformation.GetPriceByPixel(yPixel);

            return true;
        }

        #endregion

        #region Fields

        /// <summary>
        /// The base color for the grip paint; the color filter replaces its RGB with the protection
        /// color.
        /// </summary>
        private static readonly Argb _blackArgb = Argb.From((byte)255, (byte)0, (byte)0, (byte)0);

        /// <summary>
        /// This stays alive across draws so text measurements can be cached between them.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _boundsCache = new();

        private readonly Bitmap _gripBitmap;

        private Color _backgroundColor;

        private float _bigMargin;

        private Bounds? _bounds;

        private float _cornerRadius;

        private int _directionCoefficient;

        private double _dirtyPrice;

        private double _entryPrice;

        private float _gripVerticalPadding;

        private IPanelContext? _panelContext;

        private Color _protectionColor;

        private float _standardMargin;

        private PaintKey _textPaintKey;

        private string? _title;

        private float _verticalLineLeftOffset;

        #endregion
    }
}
