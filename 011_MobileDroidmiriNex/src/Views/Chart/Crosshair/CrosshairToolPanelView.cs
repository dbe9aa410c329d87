/*
 * Hosts the chart's crosshair tool panel, inflated immediately from its layout, holding a primary
 * crosshair, a measure crosshair and a distance line between them. Its bindings give each
 * crosshair view its own child view model and hand the panel context to the distance line. They
 * show the measure crosshair only while measuring is active, and color both the measure crosshair
 * and the distance line from the one configured measure stroke.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    [Register("mirinex.CrosshairToolPanelView")]
    public class CrosshairToolPanelView : BindableView<CrosshairToolPanelView, ICrosshairToolPanelViewModel>
    {
        public override InflatePriority InflatePriority { get; } = InflatePriority.Immediately;

        protected override int LayoutId => Resource.Layout.CrosshairToolPanelView;

        public CrosshairToolPanelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Write-only and not stored: the value goes only to the crosshair views found at that
        /// moment, so a value set before the layout holds them is lost.
        /// </summary>
        public bool ShowDateTimeLabel
        {
            set
            {
                if (PrimaryCrosshairView != null)
                    PrimaryCrosshairView.ShowDateTimeLabel = value;
                if (MeasureCrosshairView != null)
                    MeasureCrosshairView.ShowDateTimeLabel = value;
            }
        }

        /// <summary>
        /// Each access looks the child up by id again instead of caching it, and FindViewById
        /// yields null until the layout containing that id is present.
        /// </summary>
        private CrosshairView PrimaryCrosshairView => FindViewById<CrosshairView>(Resource.Id.primaryCrosshairView);

        private CrosshairView MeasureCrosshairView => FindViewById<CrosshairView>(Resource.Id.measureCrosshairView);

        private DistanceMeasureLineView DistanceMeasureLineView => FindViewById<DistanceMeasureLineView>(Resource.Id.distanceMeasureLineView);

        /// <summary>
        /// The base bindings are created first. Both the measure crosshair stroke and the distance
        /// line color read CrosshairMeasureStroke, so a change to that configuration recolors both
        /// together.
        /// </summary>
        protected override void CreateBindings(BindingDescriptionSet<CrosshairToolPanelView, ICrosshairToolPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindDataContext(PrimaryCrosshairView, vm => vm.PrimaryCrosshairPanelViewModel)
                .BindDataContext(MeasureCrosshairView, vm => vm.MeasureCrosshairPanelViewModel)
                .BindVisibility(MeasureCrosshairView, vm => vm.IsMeasureActive, TrueToVisibleFalseToGoneConverter.Instance)
                .BindOneWay(MeasureCrosshairView, (v, value) => { v.StrokeColor = value.ToAndroidColor(); },
                    vm => vm.ColorsViewModel.Configuration.CrosshairMeasureStroke)
                .BindOneWayNullifyOnDispose(DistanceMeasureLineView, (v, value) => { v.PanelContext = value; },
                    vm => vm.PanelContext)
                .BindOneWay(DistanceMeasureLineView, (v, value) => { v.Color = value.ToAndroidColor(); },
                    vm => vm.ColorsViewModel.Configuration.CrosshairMeasureStroke);
        }
    }
}
