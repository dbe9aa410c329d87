/*
 * Draws a vertical line at a fixed left offset from the entry price to the protection price, in
 * the protection color. Prices become pixels through the panel context's Y transformation. A
 * change to a price, the color, the context or the transformation invalidates the view. Nothing is
 * drawn while the protection price is null or the context has no transformation.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Core.Binding.Attributes;
using Core.Framework.Extension.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class ProtectionVerticalLineView : ViewWithMemoryTracking, IPriceTransformationChangedListener
    {
        public ProtectionVerticalLineView(Context context, IAttributeSet? attrs = null) : base(
            context,
            attrs)
        {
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
        /// A null value means there is no protection, and OnDraw draws nothing.
        /// </summary>
        public double? ProtectionPrice
        {
            set
            {
                if (_protectionPrice == value)
                {
                    return;
                }

                _protectionPrice = value;
                Invalidate();
            }
        }

        public Color ProtectionColor
        {
            set
            {
                // An equal color skips the redraw.
                if (_protectionColor == value)
                {
                    return;
                }

                _protectionColor = value;
                Invalidate();
            }
        }

        [SetToNullAfterBinding]
        public IPanelContext? PanelContext
        {
            set
            {
                // Detach from the old panel first, so only the current context's transformation
                // changes trigger redraws.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                Invalidate();
            }
        }

        /// <summary>
        /// This is called through the listener registered in the PanelContext setter, so the line
        /// follows rescaling of the price axis.
        /// </summary>
        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        protected override void OnDraw(Canvas? canvas)
        {
            using (SystemTrace.Measure())
            {
                if (_protectionPrice == null)
                {
                    return;
                }

                IYTransformation? yTransformation = _panelContext?.YTransformation;
                if (yTransformation == null)
                {
                    return;
                }

                // For example, an entry price mapped to pixel 300 and a protection price mapped to
                // pixel 350 give a line from y 300 to y 350 at the left offset.
                var protectionPriceInPixel = (float)yTransformation.GetPixelByPrice(_protectionPrice.Value);
                var entryPriceInPixel = (float)yTransformation.GetPixelByPrice(_entryPrice);

                Paint strokePaint = PaintCache.Instance.GetImmutableStrokePaint(_protectionColor);

                // The offset is read from resources on each draw and falls back to 0 when
                // Resources is null.
                var verticalLineLeftOffset = Resources?.GetDimension(Resource.Dimension.render_positions_vertical_line_left_offset) ?? 0;
                
                if (canvas == null)
                {
                    return;
                }

                canvas.DrawLine(verticalLineLeftOffset, entryPriceInPixel, verticalLineLeftOffset, protectionPriceInPixel, strokePaint);
            }
        }

        #region Fields

        private double _entryPrice;

        private IPanelContext? _panelContext;

        private Color _protectionColor;

        /// <summary>
        /// This is nullable, so "no protection price" is kept apart from a price of zero.
        /// </summary>
        private double? _protectionPrice;

        #endregion
    }
}
