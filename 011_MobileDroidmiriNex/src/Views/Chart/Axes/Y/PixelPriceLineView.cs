/*
 * Draws a horizontal price line that ends in a rounded label box near the right edge. The box
 * shows either a title or the price formatted with the panel's scale precision. The vertical
 * position is pushed in pixels through SetPositionY. Most property setters skip Invalidate when
 * the value is unchanged. Layout dimensions are read in OnAttachedToWindow, so they are zero until
 * the view is attached. OnPriceChanged is an empty virtual hook that subclasses can use to react
 * to a new price.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Core.Binding.Attributes;
using Core.Framework.Extension.Performance;
using JetBrains.Annotations;
using Common.Domain.Geometry;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    public class PixelPriceLineView : ViewWithMemoryTracking
    {
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new();
        private Color? _backgroundColor;
        private float _cornerRadius;
        private Color? _fontColor;
        private float _labelVerticalPadding;
        /// <summary>
        /// Visibility at the last check. OnDraw sets it to true, and InvalidateIfNeeded compares
        /// against it so that one final redraw clears the line after it leaves the view.
        /// </summary>
        private bool _lastIsYPixelVisible;
        private float _leftOffset;
        private LineParameters _lineParameters;
        private IPanelContext _panelContext;
        private double? _price;
        /// <summary>
        /// X where the line starts. Setting it does not invalidate, so a new margin shows at the
        /// next redraw.
        /// </summary>
        private float _startMargin;
        private string _title;
        private float _yAxisWidth;
        private float _yPixel;

        public PixelPriceLineView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public Color? BackgroundColor
        {
            get => _backgroundColor;
            [UsedImplicitly]
            set
            {
                if (_backgroundColor == value)
                {
                    return;
                }

                _backgroundColor = value;
                Invalidate();
            }
        }

        public Color? FontColor
        {
            get => _fontColor;
            [UsedImplicitly]
            set
            {
                if (_fontColor == value)
                {
                    return;
                }

                _fontColor = value;
                Invalidate();
            }
        }

        public double? Price
        {
            get => _price;
            set
            {
                if (_price == value)
                {
                    return;
                }

                _price = value;
                OnPriceChanged();
                Invalidate();
            }
        }

        public string Title
        {
            private get => _title;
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
        /// Writes the colour into the current line parameters, which are used for the line, the box
        /// outline and, when FontColor is null, the text.
        /// </summary>
        public Color Color
        {
            get => _lineParameters.Color;
            [UsedImplicitly]
            set
            {
                if (_lineParameters.Color == value)
                {
                    return;
                }

                _lineParameters.Color = value;
                Invalidate();
            }
        }

        [SetToNullAfterBinding]
        public virtual IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                _panelContext = value;
                Invalidate();
            }
        }

        public LineParameters LineParameters
        {
            get => _lineParameters;
            set
            {
                if (_lineParameters.Equals(value))
                {
                    return;
                }

                _lineParameters = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A title always wins over the price. With no title, the result is null unless both a
        /// price and a panel context exist. For example, precision 5 gives format "f5", so
        /// 1.2345678 becomes "1.23457" in the current culture.
        /// </summary>
        private string GetFormattedPriceOrTitle()
        {
            if (Title != null)
            {
                return Title;
            }

            if (_price == null || PanelContext == null)
            {
                return null;
            }

            var priceFormat = "f" + PanelContext.ScalePrecisionValueSource.Value;

            return _price.Value.ToString(priceFormat);
        }

        protected virtual void OnPriceChanged()
        {
        }

        public void SetStartMargin(float margin)
        {
            _startMargin = margin;
        }

        /// <summary>
        /// Dimensions are read on each attach; with no Resources they fall back to 0.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _yAxisWidth = Resources?.GetDimension(Resource.Dimension.SmartDimension_50) ?? 0;
            _leftOffset = Resources?.GetDimension(Resource.Dimension.SmartDimension_3) ?? 0;
            _labelVerticalPadding = Resources?.GetDimension(2131099679) ?? 0;
            _cornerRadius = Resources?.GetDimension(Resource.Dimension.SmartDimension_0_5) ?? 0;
        }

		/// <summary>
		/// The position counts as drawable from 0 to Height inclusive, which is the same range
		/// InvalidateIfNeeded uses.
		/// </summary>
		private bool CanDraw(out float yPixel)
		{
			yPixel = _yPixel;

			if (yPixel < 0 || yPixel > Height)
			{
				return false;
			}
   
    		return true;
		}

        protected override void OnDraw(Canvas canvas)
        {
			// A null Price stops drawing even when a Title is set, and a missing background colour
			// also suppresses the whole line and label.
			if (!CanDraw(out var yPixel) || Price == null || GetFormattedPriceOrTitle() is not { } text ||  !BackgroundColor.HasValue || canvas is null)
			{
				return;
			}
   
            using (SystemTrace.Measure(() => "PriceLineView.OnDraw"))
            {
	            // The text falls back to the line colour when no font colour is set.
	            var color = FontColor ?? _lineParameters.Color;
	            var textPaintKey = PaintFactory.CreateForText(color);
                var textPaint = PaintCache.Instance.GetImmutablePaint(in textPaintKey);
                
                var linePaint = PaintCache.Instance.GetImmutableStrokeRectanglePaint(_lineParameters.Color);
                
                var backgroundPaint = PaintCache.Instance.GetImmutableFillPaint(BackgroundColor.Value);
                
                var textBounds = textPaintKey.GetMaxTextBounds(text, _maxTextBoundsCache);
                var (left, top, right, bottom) = GetRoundingRectangle(yPixel, textBounds);

                // The fill is drawn first and the outline second on the same rectangle, so the
                // line-colour border stays on top of the background.
                canvas.DrawRoundRect(left, top, right, bottom, _cornerRadius, _cornerRadius, backgroundPaint);
                canvas.DrawRoundRect(left, top, right, bottom, _cornerRadius, _cornerRadius, linePaint);
                
                // On SDK levels above 26 the line is drawn straight to the canvas; at 26 and
                // below, a Path is drawn instead.
                if ((int)Build.VERSION.SdkInt > 26)
                {
                    // The line runs from the start margin to the box's left edge, so it never
                    // crosses the label.
                    canvas.DrawLine(_startMargin, yPixel, left, yPixel, _lineParameters.CreateLinePaint(false));
                }
                else
                {
                    DrawLine(canvas, new PixelCoordinates(_startMargin, yPixel),
                        new PixelCoordinates(left, yPixel));
                }

                DrawText(canvas, top, textBounds, textPaint, text);

                _lastIsYPixelVisible = true;
            }
        }

        /// <summary>
        /// With Width 400, axis width 50 and left offset 3, the text starts at x 353. The baseline
        /// sits one padding plus the text height below the box top.
        /// </summary>
        private void DrawText(Canvas canvas, float top, Rect textBounds, Paint textPaint, string formattedPriceOrTitle)
        {
            var textX = Width - _yAxisWidth + _leftOffset;
            var textY = top + _labelVerticalPadding + textBounds.Height();

            canvas.DrawText(formattedPriceOrTitle, textX, textY, textPaint);
        }

        /// <summary>
        /// The box is centred on yPixel. For example, yPixel 100, text height 10 and padding 4 give
        /// top 91 and bottom 109. The left edge sits half an offset before the text and the right
        /// edge one full offset after it (a total of 1.5 offsets beyond the text width).
        /// </summary>
        private (float left, float top, float right, float bottom) GetRoundingRectangle(float yPixel, Rect textBounds)
        {
            var left = Width - _yAxisWidth + _leftOffset / 2;
            var top = yPixel - textBounds.Height() / 2f - _labelVerticalPadding;
            var bottom = top + textBounds.Height() + _labelVerticalPadding * 2;
            var right = left + textBounds.Width() + _leftOffset * 1.5f;

            return (left, top, right, bottom);
        }

        [Obsolete("Allocates too much Path instances, workaround for old phones")]
        private void DrawLine(Canvas canvas, PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            using var path = new Path();

            path.MoveTo(startPoint);
            path.LineTo(endPoint);

            canvas.DrawPath(path, _lineParameters.CreateLinePaint(false));
        }

        /// <summary>
        /// An unchanged position is ignored. Otherwise the position is stored, and
        /// InvalidateIfNeeded decides whether a redraw is needed.
        /// </summary>
        public void SetPositionY(float yPixel)
        {
            if (_yPixel == yPixel)
            {
                return;
            }
			
			_yPixel = yPixel;

            InvalidateIfNeeded(yPixel);
        }

        private void InvalidateIfNeeded(float yPixel)
        {
            var isVisible = yPixel >= 0 && yPixel <= Height;

            // The test reads (visibility changed) | visible, so every move while visible redraws.
            // For example, with Height 200, a move from y 50 to -10 redraws once to clear the
            // line, and later off-screen moves do not redraw.
            if (_lastIsYPixelVisible != isVisible | isVisible)
            {
                _lastIsYPixelVisible = isVisible;
                Invalidate();
            }
        }
    }
}
