/*
 * A crosshair overlay that inflates a layout holding a price line view and a date-time line view,
 * then binds both to a crosshair panel view model. ApplyStyles gives both lines a stroke from the
 * theme's colorOutline. The StrokeColor setter replaces that stroke for both. Both children are
 * shown only while the view model's IsActive is true. Each access to a child looks it up by id
 * again.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Binding;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Crosshair;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    [Register("ctrader.CrosshairView")]
    public sealed class CrosshairView : BindableView<CrosshairView, ICrosshairPanelViewModel>
    {
        private Color? _strokeColor;

        public CrosshairView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.CrosshairView;

        public Color? StrokeColor
        {
            get => _strokeColor;
            [UsedImplicitly]
            set
            {
                // The panel sets the colour when it binds, which may come before this view's own (scheduled) inflation.
                InflateOnDemand();
                _strokeColor = value;

                // A null colour is stored but leaves the lines' existing parameters in place.
                // ApplyStyles writes the same two properties, so whichever of the two runs last
                // decides the colour.
                if (_strokeColor != null)
                {
                    var defaultThickness = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
                    var lineParameters = new LineParameters(_strokeColor.Value, defaultThickness);
                    PriceLineView.LineParameters = lineParameters;
                    DateTimeLineView.LineParameters = lineParameters;
                }
            }
        }

        /// <summary>
        /// The setter inflates first so that the date-time child exists; the getter reads the child
        /// directly.
        /// </summary>
        public bool ShowDateTimeLabel
        {
            get => DateTimeLineView.ShowLabel;
            set
            {
                InflateOnDemand();
                DateTimeLineView.ShowLabel = value;
            }
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            var strokeColor = this.GetMaterialColor(Resource.Attribute.colorOutline);
            var defaultThickness = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            var lineParameters = new LineParameters(strokeColor, defaultThickness);
            PriceLineView.LineParameters = lineParameters;
            DateTimeLineView.LineParameters = lineParameters;
        }

        protected override void CreateBindings(BindingDescriptionSet<CrosshairView, ICrosshairPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The date-time line gets its date, its chart context (cleared on dispose), its label
            // background from the colour configuration, and its visibility.
            bindingSet
                .BindOneWay(DateTimeLineView, (v, value) => v.DateTime = value, vm => vm.DateTimeViewModel.DateTime)
                .BindOneWayNullifyOnDispose(DateTimeLineView, (v, value) => v.ChartContext = value, vm => vm.ChartContext)
                .BindOneWay(DateTimeLineView, (v, value) => v.LabelBackgroundColor = value.ToAndroidColor(),
                    vm => vm.ColorsViewModel.Configuration.Background)
                .BindVisibility(DateTimeLineView, vm => vm.IsActive, null);

            // The price line gets its price, its panel context (cleared on dispose), its
            // background colour, and its visibility, all from UIThreadPriceLineViewModel apart
            // from IsActive.
            bindingSet
                .BindOneWay(PriceLineView, (v, value) => v.Price = value, vm => vm.UIThreadPriceLineViewModel.Price)
                .BindOneWayNullifyOnDispose(PriceLineView, (v, value) => v.PanelContext = value,
                    vm => vm.UIThreadPriceLineViewModel.PanelContext)
                .BindOneWay(PriceLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(),
                    vm => vm.UIThreadPriceLineViewModel.ColorsViewModel.Configuration.Background)
                .BindVisibility(PriceLineView, vm => vm.IsActive, null);
        }

        /// <summary>
        /// FindViewById runs on every access; nothing is cached.
        /// </summary>
        private PriceLineView PriceLineView => FindViewById<PriceLineView>(Resource.Id.PriceLineView);

        private DateTimeLineView DateTimeLineView => FindViewById<DateTimeLineView>(Resource.Id.DateTimeLineView);
    }
}
