/*
 * Places a pending order's entry price marker on a chart panel: a details label and a dot-dash
 * price line, both set at the pixel row of the bound price. The price and panel context come in
 * through bindings from the view model. When either one changes, or the panel reports a new price
 * transformation, the price is turned into a pixel y and passed to both subviews. AddSubviews
 * creates the subviews, so it must run before the bindings and styles can reach them. The bounds
 * this view reports come only from the details label, and the label's bounds changes are passed on
 * while the view is attached to a window.
 */
using System;
using Android.Content;
using Android.Util;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public sealed class ChartPendingOrderEntryPriceView
        : BindableFrameLayout<ChartPendingOrderEntryPriceView, IPendingOrderEntryPriceViewModel>, IViewWithBounds, IPriceTransformationChangedListener
    {
        /// <summary>
        /// The panel whose Y transformation maps prices to pixels; it is also the source of the
        /// transformation-change callbacks.
        /// </summary>
        private IPanelContext _panelContext;
        private double _price;

        public ChartPendingOrderEntryPriceView(Context context) : base(context, null)
        {
        }

        public ChartPendingOrderEntryPriceView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        private PendingOrderDetailsView DetailsView { get; set; }

        private PixelPriceLineView LineView { get; set; }

        [UsedImplicitly]
        public double Price
        {
            get => _price;
            set
            {
                // An exact equality check skips repositioning the subviews when the binding sends
                // the same price again.
                if (_price == value)
                {
                    return;
                }
                _price = value;
                UpdatePriceInPixel();
            }
        }

        [SetToNullAfterBinding]
        [UsedImplicitly]
        public IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                // Unsubscribing from the old context first stops a replaced panel from still
                // calling OnYTransformationChanged here; both calls tolerate null, so setting null
                // only detaches.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                // Repositions at once, because the new context may map the current price to a
                // different pixel.
                UpdatePriceInPixel();
            }
        }

        /// <summary>
        /// Called through the listener registered in the PanelContext setter; the price is the
        /// same, but its pixel row may have moved.
        /// </summary>
        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        /// <summary>
        /// Only the details label's bounds count, not the price line; before AddSubviews has
        /// created the label, Bounds.Empty is returned.
        /// </summary>
        public Bounds Bounds => DetailsView?.Bounds ?? Bounds.Empty;

        public event Action BoundsChanged;

        private void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();

            // Both subviews get the same y so the label and the line stay aligned; either may be
            // null if AddSubviews returned early.
            DetailsView?.SetPositionY(priceInPixel);
            LineView?.SetPositionY(priceInPixel);
        }

        private float GetPriceInPixel()
        {
            // Returns -1 while there is no panel or no Y transformation, so both subviews sit at y
            // = -1 until a context with a transformation arrives.
            var priceInPixel = -1f;
            var yTransformation = PanelContext?.YTransformation;
            if (yTransformation == null) return priceInPixel;
            priceInPixel = (float) yTransformation.GetPixelByPrice(Price);
            return priceInPixel;
        }

        protected override void CreateBindings(BindingDescriptionSet<ChartPendingOrderEntryPriceView, IPendingOrderEntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // These two bindings feed the Price and PanelContext setters above, which drive the
            // positioning of both subviews.
            bindingSet.BindOneWayNullifyOnDispose(this, v => v.Price, vm => vm.Price);
            bindingSet.BindOneWayNullifyOnDispose(this, v => v.PanelContext, vm => vm.PanelContext);

            bindingSet.BindOneWay(DetailsView, v => v.Price, vm => vm.Price);
            bindingSet.BindOneWay(DetailsView, v => v.TradeSide, vm => vm.TradeSide);
            bindingSet.BindOneWay(DetailsView, v => v.PendingOrderTypeWithTradeSide, vm => vm.PendingOrderDetails.OrderTypeWithTradeSide);
            bindingSet.BindOneWay(DetailsView, v => v.FormattedSize, vm => vm.PendingOrderDetails.FormattedSizeViewModel.Value);
            bindingSet.BindOneWay(DetailsView, v => v.IsSelected, vm => vm.PendingOrderDetails.IsSelected);
            bindingSet.BindOneWay(DetailsView, v => v.IsValidOrder, vm => vm.IsValidOrder);
            bindingSet.BindOneWay(DetailsView, v => v.BackgroundColor, vm => vm.ColorsViewModel.Configuration.Background, c => c.ToAndroidColor());
            bindingSet.BindOneWay(DetailsView, v => v.CloseSingleTapCommand, vm => vm.PendingOrderDetails.CloseCommand);

            // The line view gets the same price and panel context as this view.
            bindingSet.BindOneWayNullifyOnDispose(LineView, v => v.Price, vm => vm.Price);
            bindingSet.BindOneWay(LineView, v => v.Color, vm => vm.OrderColor, c => c.ToColor(LineView));
            bindingSet.BindOneWayNullifyOnDispose(LineView, v => v.PanelContext, vm => vm.PanelContext);
            bindingSet.BindOneWayNullifyOnDispose(LineView, v => v.BackgroundColor, vm => vm.ColorsViewModel.Configuration.Background, c => c.ToAndroidColor());
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            if (LineView != null)
            {
                // The line is styled as dot-dash, with its width taken from the shared default
                // line width.
                LineView.LineParameters = Views.Chart.Drawings.LineParameters.CreateDotDash(Android.Graphics.Color.Transparent, DefaultLineWidthProvider.GetDefaultLineWidthInPixels());
                if (Resources != null)
                {
                    LineView.SetStartMargin(Resources.GetDimension(Resource.Dimension.chart_order_line_top));
                }
            }
        }

        protected override void AddSubviews()
        {
            // Without a Context no subviews are created, so DetailsView and LineView stay null;
            // the other members check for null before using them.
            if (Context == null)
            {
                return;
            }

            DetailsView = new PendingOrderDetailsView(Context, null);
            LineView = new PixelPriceLineView(Context, null);

            // The line is added first, so the details label, added after it, is drawn above the
            // line in the frame layout.
            AddView(LineView);
            AddView(DetailsView);
        }

        protected override void RemoveSubviews()
        {
            RemoveView(LineView);
            RemoveView(DetailsView);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            if (DetailsView != null)
            {
                // The handler is added on attach and removed on detach, so listeners on this
                // view's BoundsChanged hear about the label only while it is in a window.
                DetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
            }
        }

        private void OnDetailsViewBoundsChanged()
        {
            BoundsChanged.Raise();
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            if (DetailsView != null)
            {
                DetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
            }
            base.OnLayoutDetachedFromWindow();
        }
    }

}
