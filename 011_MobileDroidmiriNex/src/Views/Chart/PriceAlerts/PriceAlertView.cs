/*
 * Hosts a price alert on the chart as three stacked children: a dot-dash price line, an entry
 * point marker and a PriceAlertDetailsView label. The children are created when the layout adds
 * its subviews and are then bound one way to the price alert view model. The label receives
 * expansion, price, condition, quote type and panel context, while the line receives price and
 * panel context. The label's BoundsChanged is forwarded while the layout is attached, and Bounds
 * reports the label's area.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.PriceAlerts;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.PriceAlerts
{
    public class PriceAlertView : BindableFrameLayout<PriceAlertView, IChartPriceAlertViewModel>, IViewWithBounds
    {
        public PriceAlertView(Context context) : base(context, null)
        {
        }

        public PriceAlertView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Empty until AddSubviews has created the label, and stays empty if it returned early
        /// because Context was null.
        /// </summary>
        public Bounds Bounds => PriceAlertDetailsView?.Bounds ?? Bounds.Empty;

        private PriceAlertDetailsView PriceAlertDetailsView { get; set; }
        
        private EntryPointView EntryPointView { get; set; }

        private PriceLineView LineView { get; set; }

        public event Action BoundsChanged;

        protected override void AddSubviews()
        {
            // Without a context no children are created, so all three child properties stay null.
            if (Context == null)
            {
                return;
            }
            
            PriceAlertDetailsView = new PriceAlertDetailsView(Context, null);

            EntryPointView = new EntryPointView(Context, null);

            // The line uses the alert background colour for its colour and background, white text,
            // and the default line width in pixels.
            LineView = new PriceLineView(Context, null)
            {
                LineParameters = LineParameters.CreateDotDash(Color.Transparent, DefaultLineWidthProvider.GetDefaultLineWidthInPixels()),
                Color = Resource.Color.chart_alert_label_back.ColorFromResourceId(),
                BackgroundColor = Resource.Color.chart_alert_label_back.ColorFromResourceId(),
                FontColor = Color.White
            };

            // The start margin equals the chart panel padding, or 0 when Resources is null.
            LineView.SetStartMargin(Resources?.GetDimension(Resource.Dimension.chart_panel_padding) ?? 0);

            // FrameLayout draws children in the order they are added, so the label sits above the
            // entry point marker and the line.
            AddView(LineView);
            AddView(EntryPointView);
            AddView(PriceAlertDetailsView);
        }

        protected override void RemoveSubviews()
        {
            RemoveView(LineView);
            RemoveView(EntryPointView);
            RemoveView(PriceAlertDetailsView);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            if (PriceAlertDetailsView != null)
            {
                // Subscribed on attach and removed on detach, so the label holds this handler only
                // while the layout is in a window.
                PriceAlertDetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
            }
        }

        private void OnDetailsViewBoundsChanged()
        {
            BoundsChanged.Raise();
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            if (PriceAlertDetailsView != null)
            {
                PriceAlertDetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
            }

            base.OnLayoutDetachedFromWindow();
        }

        protected override void CreateBindings(BindingDescriptionSet<PriceAlertView, IChartPriceAlertViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The view model's Price is bound twice: AlertPrice drives the label text while Price
            // positions the label vertically.
            bindingSet.BindBounds(this, vm => vm)
                .BindOneWay(PriceAlertDetailsView, (v, value) => v.IsExpanded = value, vm => vm.IsExpanded)
                .BindOneWay(PriceAlertDetailsView, (v, value) => v.AlertPrice = value, vm => vm.Price)
                .BindOneWay(PriceAlertDetailsView, (v, value) => v.ConditionType = value, vm => vm.ConditionType)
                .BindOneWay(PriceAlertDetailsView, (v, value) => v.QuoteType = value, vm => vm.QuoteType)
                .BindOneWay(PriceAlertDetailsView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWayNullifyOnDispose(PriceAlertDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

            // The line gets the same price and panel context as the label, so both are positioned
            // from the same values.
            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }
    }
}
