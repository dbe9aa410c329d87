/*
 * Draws a dashed straight line from the primary crosshair point to the measure crosshair point on
 * one chart panel. Setting PanelContext moves all subscriptions from the old context to the new
 * one and redraws. Those subscriptions are the price-transformation listener and the Updated
 * events of both crosshair models, and each of them only invalidates the view. OnDraw maps each
 * crosshair's bar index to an x pixel through the chart's date-time transformation, and its price
 * to a y pixel through this panel's y transformation.
 */
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Binding.Attributes;
using Common.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Canvas;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    [SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    [Register("mirinex.DistanceMeasureLineView")]
    public class DistanceMeasureLineView : ViewWithMemoryTracking, IPriceTransformationChangedListener
    {
        /// <summary>
        /// Combined with Color as the key for the cached stroke paint fetched in OnDraw.
        /// </summary>
        private readonly LineType _lineType = LineType.Dash(6f);
        private Color _color;
        private IPanelContext _panelContext;

        public DistanceMeasureLineView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        [SetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            get => _panelContext;
            [UsedImplicitly]
            set
            {
                // Removing handlers from the old context before storing the new one stops a
                // replaced context from invalidating this view. Null on either side is skipped by
                // the early returns in Unsubscribe and Subscribe.
                Unsubscribe(_panelContext);
                _panelContext = value;
                Subscribe(_panelContext);
                Invalidate();
            }
        }

        public Color Color
        {
            get => _color;
            [UsedImplicitly]
            set
            {
                // An unchanged color skips the redraw.
                if (_color == value)
                    return;

                _color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Called as the price-transformation listener; y pixels come from the panel's y
        /// transformation, so a price-scale change moves the line.
        /// </summary>
        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        private void Unsubscribe(IPanelContext panelContext)
        {
            if (panelContext == null)
                return;

            panelContext.PriceTransformationChangedEvent.RemoveListener(this);

            var crosshairToolModel = panelContext.ChartContext.CrosshairToolModel;

            crosshairToolModel.Prime.Updated -= Invalidate;
            crosshairToolModel.Measure.Updated -= Invalidate;
        }

        private void Subscribe(IPanelContext panelContext)
        {
            if (panelContext == null)
                return;

            panelContext.PriceTransformationChangedEvent.AddListener(this, true);

            var crosshairToolModel = panelContext.ChartContext.CrosshairToolModel;

            crosshairToolModel.Prime.Updated += Invalidate;
            crosshairToolModel.Measure.Updated += Invalidate;
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null || PanelContext == null)
                return;

            var yTransformation = PanelContext.YTransformation;

            var dateTimeTransformation = PanelContext.ChartContext.DateTimeTransformation;

            var transformationCalculator = PanelContext.ChartContext.DateTimeTransformationCalculator;

            var crosshairModel = PanelContext.ChartContext.CrosshairToolModel;

            // A segment needs both endpoints, so the line is drawn only while both crosshairs are
            // active.
            if (!crosshairModel.Prime.IsActive || !crosshairModel.Measure.IsActive)
                return;

            var prime = crosshairModel.Prime;
            var measure = crosshairModel.Measure;

            // Prices are placed with this panel's YTransformation, so both crosshairs must be on
            // this panel; if either lies on another panel, nothing is drawn here.
            if (measure.PanelId != PanelContext.PanelId || prime.PanelId != PanelContext.PanelId)
                return;

            var xPrime = transformationCalculator.GetPixelByIndex(dateTimeTransformation, prime.XIndex);
            var xMeasure = transformationCalculator.GetPixelByIndex(dateTimeTransformation, measure.XIndex);
            var y1 = yTransformation.GetPixelByPrice(prime.Price);
            var y2 = yTransformation.GetPixelByPrice(measure.Price);

            // The paint comes from the shared cache and is not disposed here, while the Path is
            // created per draw and disposed by the using block.
            var paint = PaintCache.Instance.GetImmutableStrokePaint(Color, _lineType);
            using (var path = new Path())
            {
                // The computed pixel positions are cast to float for the Android Path API.
                path.MoveTo((float)xPrime, (float)y1);
                path.LineTo((float)xMeasure, (float)y2);

                canvas.DrawPath(path, paint);
            }
        }
    }
}
