/*
 * Draws a price alert's label on a chart: an alarm icon and the quote side in compact mode, or a
 * grip, the icon and a side, condition and price line in expanded mode. The setters for expansion,
 * alert price, quote type and condition each skip unchanged values, refresh the texts or the item
 * list, and then invalidate. The panel context supplies both the Y transformation, which turns the
 * inherited Price into a vertical pixel position, and the decimal precision used to format the
 * alert price. After every draw the view raises BoundsChanged so a container can read the new
 * Bounds.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Canvas;
using Core.Binding.Attributes;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.PriceAlerts
{
    /// <summary>
    /// Registers with the panel context's price transformation event, so the label is repositioned
    /// whenever the Y transformation changes.
    /// </summary>
    public class PriceAlertDetailsView : TradeInformationViewBase, IPriceTransformationChangedListener
    {
        /// <summary>
        /// Both text items share one size dimension and the text bounds cache; these two texts and
        /// two bitmaps are the same instances in every item list that CreateDrawableItems builds,
        /// so later text changes reach whichever mode is shown.
        /// </summary>
        public PriceAlertDetailsView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _shortAlertText = DrawableTextFactory.Create(Resource.Dimension.mobile_24, TextBoundsCache);
            _longAlertText = DrawableTextFactory.Create(Resource.Dimension.mobile_24, TextBoundsCache);
            _drawableGrip  = new DrawableBitmap();
            _drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.drag_bottom));
            _drawableGrip.Paint = CreateGripPaint();
            
            _drawableAlarm = new DrawableBitmap();
            _drawableAlarm.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.alert_icon));
        }

        private static readonly Argb _blackArgb = Argb.From(255, 0, 0, 0);

        /// <summary>
        /// Returns a cached immutable fill paint carrying a white Darken color filter, used to draw
        /// the grip bitmap.
        /// </summary>
        private static Paint CreateGripPaint()
        {
            return PaintCache.Instance.GetImmutablePaint(new PaintKey(_blackArgb, 0, FillType.Fill, colorFilterSettings: new ColorFilterSettings(Android.Graphics.Color.White.AsArgb(), PorterDuffMode.Darken)));
        }

        private readonly DrawableText _shortAlertText;
        private readonly DrawableText _longAlertText;
        private readonly DrawableBitmap _drawableGrip;
        private readonly DrawableBitmap _drawableAlarm;

        public bool IsExpanded
        {
            set
            {
                // Skipping an equal value avoids rebuilding and redrawing; a mode change must
                // rebuild because the compact and expanded lists hold different items.
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                RecreateDrawableItems();
                Invalidate();
            }
        }

        public double AlertPrice
        {
            set
            {
                // Exact double comparison: NaN never equals itself, so setting NaN repeatedly
                // always reformats and redraws.
                if (_alertPrice == value)
                {
                    return;
                }

                _alertPrice = value;
                SetPriceAlertTexts();
                Invalidate();
            }
        }

        public QuoteType QuoteType
        {
            set
            {
                if (_quoteType == value)
                {
                    return;
                }

                _quoteType = value;
                SetPriceAlertTexts();
                Invalidate();
            }
        }

        public ConditionType ConditionType
        {
            set
            {
                if (_conditionType == value)
                {
                    return;
                }

                _conditionType = value;
                SetPriceAlertTexts();
                Invalidate();
            }
        }

        public Mobile.ViewModels.Chart.Geometry.Bounds Bounds
        {
            get
            {
                // Takes left, top and height from the last drawn rectangle but the full view
                // width, so the reported area spans the whole view horizontally.
                var bounds = Mobile.ViewModels.Chart.Geometry.Bounds.CreateByCoordinateAndSize(
                    RectangleDrawResult.Bounds.Left,
                    RectangleDrawResult.Bounds.Top,
                    Width,
                    RectangleDrawResult.Bounds.Height);

                return bounds;
            }
        }

        [SetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            set
            {
                // Detaching from the previous context first stops it from calling
                // OnYTransformationChanged on this view; null is accepted and leaves the view
                // without a context.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, invokeImmediatelyIfAdded: true);
                // Position and text both depend on the context: without one the Y position falls
                // back to -1 and the formatted price is empty.
                UpdatePriceInPixel();
                SetPriceAlertTexts();
                Invalidate();
            }
        }

        /// <summary>
        /// Only the vertical position is refreshed here; the texts are left as they are.
        /// </summary>
        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        private void RecreateDrawableItems()
        {
            DrawableItems = CreateDrawableItems(Resources);
        }

        protected override IDrawableItem[] CreateDrawableItems(Android.Content.Res.Resources resources)
        {
            // Without resources the view gets an empty item list.
            if (resources == null)
            {
                return new IDrawableItem[] { };
            }

            return _isExpanded ? CreateItemsForExpandedMode(resources) : CreateItemsForCompactMode(resources);
        }

        /// <summary>
        /// Compact items in order: standard margin, alarm icon, small margin, quote side text,
        /// standard margin.
        /// </summary>
        private IDrawableItem[] CreateItemsForCompactMode(Android.Content.Res.Resources resources)
        {
            return new IDrawableItem[]
                       {
                           MarginFactory.CreateStandard().ApplyResources(resources),
                           _drawableAlarm.ApplyResources(resources),
                           MarginFactory.CreateSmall().ApplyResources(resources),
                           _shortAlertText.ApplyResources(resources),
                           MarginFactory.CreateStandard().ApplyResources(resources),
                       };
        }

        /// <summary>
        /// Expanded mode adds the drag grip with its margin before the icon, and ends with the long
        /// text and a big margin.
        /// </summary>
        private IDrawableItem[] CreateItemsForExpandedMode(Android.Content.Res.Resources resources)
        {
            return new IDrawableItem[]
                       {
                           MarginFactory.CreateStandard().ApplyResources(resources),
                           _drawableGrip.ApplyResources(resources),
                           MarginFactory.CreateStandard().ApplyResources(resources),
                           _drawableAlarm.ApplyResources(resources),
                           MarginFactory.CreateSmall().ApplyResources(resources),
                           _longAlertText.ApplyResources(resources),
                           MarginFactory.CreateBig().ApplyResources(resources),
                       };
        }

        /// <summary>
        /// Raised after each draw; PriceAlertView relays it to its own BoundsChanged subscribers.
        /// </summary>
        public event Action BoundsChanged;

        /// <summary>
        /// A change of the inherited Price moves the label vertically; the text is driven
        /// separately by AlertPrice.
        /// </summary>
        protected override void OnPriceChanged()
        {
            base.OnPriceChanged();
            UpdatePriceInPixel();
        }

        protected override Paint GetFillPaint()
        {
            return PaintCache.Instance.GetImmutableFillPaint(Mobile.Droid.miriNex.Resource.Color.chart_alert_label_back);
        }

        protected override Paint GetRectangleStrokePaint()
        {
            return null;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Bounds come from the rectangle produced while drawing, so listeners are notified
            // only after the draw has finished.
            BoundsChanged.Raise();
        }

        private void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();
            SetPositionY(priceInPixel);
        }

        private float GetPriceInPixel()
        {
            var yTransformation = _panelContext?.YTransformation;

            if (yTransformation == null)
            {
                // -1 is the fallback when there is no context or it has no Y transformation yet.
                return -1;
            }

            return (float) yTransformation.GetPixelByPrice(Price);
        }

        private void SetPriceAlertTexts()
        {
            // Any quote type other than Ask is shown as Bid.
            var temp = (_quoteType == QuoteType.Ask) ? MobileStrings.Ask : MobileStrings.Bid;
            _shortAlertText.Text = temp;
            // The long text joins the side, the condition's character form and the formatted price
            // with spaces; with no panel context FormatPrice returns null and the interpolation
            // leaves the price part empty.
            _longAlertText.Text = $"{temp} {_conditionType.ToChar()} {FormatPrice()}";
        }

        private string FormatPrice()
        {
            if (_panelContext == null)
            {
                return null;
            }

            // Example: a precision of 5 gives the format "f5", so 1.2345 becomes 1.23450, written
            // with the current culture's decimal separator.
            var format = "f" + _panelContext.ScalePrecisionValueSource.Value;
            return _alertPrice.ToString(format);
        }

        private bool _isExpanded;
        private double _alertPrice;
        private QuoteType _quoteType;
        private ConditionType _conditionType;
        private IPanelContext _panelContext;
    }
}
