/*
 * Draws a trade's protection level on a chart panel as a price line, a vertical line and a details
 * badge. The panel context and protection price are pushed in through bindings. Whenever either
 * one changes, or the panel reports that its Y transformation changed, the price is converted to a
 * pixel row and given to both the badge and the price line. The price line and the vertical line
 * also receive the panel context and the prices through their own bindings.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class ProtectionView : BindableFrameLayout<ProtectionView, IChartProtectionViewModel>, IPriceTransformationChangedListener
    {
        /// <summary>
        /// Kept so that the listener can be removed from the previous context when a new one is
        /// assigned.
        /// </summary>
        private IPanelContext? _panelContext;
        private double? _price;

        public ProtectionView(Context context)
            : base(context, null)
        {
        }

        public ProtectionView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        private ProtectionDetailsView ProtectionDetailsView { get; set; }

        private PixelPriceLineView PixelPriceLineView { get; set; }

        private ProtectionVerticalLineView VerticalLineView { get; set; }

        protected override InflatePriority InflatePriority => InflatePriority.Late;

        public double? Price
        {
            set
            {
                // Equal values, including null to null, return early and skip the pixel
                // recalculation.
                if (_price == value)
                {
                    return;
                }

                _price = value;
                UpdatePriceInPixel();
            }
        }

        [SetToNullAfterBinding]
        public IPanelContext? PanelContext
        {
            set
            {
                // Unsubscribe from the old panel before replacing it, so that the old panel's
                // transformation changes no longer move this view.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                // The new context brings its own transformation, so the pixel position is
                // recomputed right away.
                UpdatePriceInPixel();
            }
        }

        /// <summary>
        /// Called by the panel context's PriceTransformationChangedEvent, for example when the
        /// panel scrolls or rescales. The same price then maps to a different row.
        /// </summary>
        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        protected override void AddSubviews()
        {
            // Without a Context no subviews are created and the subview properties stay null.
            // UpdatePriceInPixel tolerates this with null-conditional calls.
            if (Context == null)
            {
                return;
            }

            ProtectionDetailsView = new ProtectionDetailsView(Context, null);
            PixelPriceLineView = new PixelPriceLineView(Context, null);
            VerticalLineView = new ProtectionVerticalLineView(Context, null);

            var lineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();

            // The line starts out transparent and takes the default width. Its real color arrives
            // later through the ProtectionColor binding.
            PixelPriceLineView.LineParameters = new LineParameters(Android.Graphics.Color.Transparent,
                                                                   lineWidth,
                                                                   3f);
            PixelPriceLineView.SetStartMargin(Resources?.GetDimension(Resource.Dimension.spacingMedium) ?? 0f);

            // FrameLayout draws later children on top, so the details badge is drawn over both
            // lines.
            AddView(PixelPriceLineView);
            AddView(VerticalLineView);
            AddView(ProtectionDetailsView);
        }

        protected override void RemoveSubviews()
        {
            RemoveView(PixelPriceLineView);
            RemoveView(VerticalLineView);
            RemoveView(ProtectionDetailsView);
        }

        /// <summary>
        /// The badge and the price line get the same Y value, so they stay aligned on one row.
        /// </summary>
        private void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();
            ProtectionDetailsView?.SetPositionY(priceInPixel);
            PixelPriceLineView?.SetPositionY(priceInPixel);
        }

        private float GetPriceInPixel()
        {
            // -1 is returned when there is no transformation or no price. For example, if a price
            // is set before any panel context exists, both subviews receive -1.
            var priceInPixel = -1f;
            var yTransformation = _panelContext?.YTransformation;
            if (yTransformation == null || !_price.HasValue)
                return priceInPixel;

            priceInPixel = (float)yTransformation.GetPixelByPrice(_price.Value);
            return priceInPixel;
        }

        protected override void CreateBindings(BindingDescriptionSet<ProtectionView, IChartProtectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The view itself needs the context and price only to position the badge and price
            // line. The subviews get their own bindings below.
            bindingSet.BindOneWayNullifyOnDispose(this, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(this, (v, value) => v.Price = value ?? default, vm => vm.ProtectionPrice);

            // The badge receives its tap commands for removing the protection, its texts, colors
            // and state from the view model.
            bindingSet.BindBounds(ProtectionDetailsView, vm => vm)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.CloseSingleTapCommand = value, vm => vm.ProtectionDetails.RemoveProtectionSingleTapCommand)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.CloseDoubleTapCommand = value, vm => vm.ProtectionDetails.RemoveProtectionDoubleTapCommand)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Price = value ?? default, vm => vm.ProtectionPrice)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Pips = value, vm => vm.ProtectionDetails.PipsWithTitle)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Profit = value, vm => vm.ProtectionDetails.FormattedProfitViewModel.Value)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Title = value, vm => vm.ProtectionDetails.Title)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.ProtectionColor = value.ToColor(v), vm => vm.ProtectionColor)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.State = value, vm => vm.State);

            // The price line receives the protection price, color and panel context on its own.
            bindingSet.BindOneWay(PixelPriceLineView, (v, value) => v.Price = value ?? default, vm => vm.ProtectionPrice)
                .BindOneWay(PixelPriceLineView, (v, value) => v.Color = value.ToColor(v), vm => vm.ProtectionColor)
                .BindOneWay(PixelPriceLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
                .BindOneWayNullifyOnDispose(PixelPriceLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

            // The vertical line gets both the entry price and the protection price, plus the panel
            // context, and places itself from them.
            bindingSet.BindOneWayNullifyOnDispose(VerticalLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(VerticalLineView, (v, value) => v.EntryPrice = value, vm => vm.EntryPrice)
                .BindOneWay(VerticalLineView, (v, value) => v.ProtectionPrice = value, vm => vm.ProtectionPrice)
                .BindOneWay(VerticalLineView, (v, value) => v.ProtectionColor = value.ToColor(v), vm => vm.ProtectionColor);
        }
    }
}
