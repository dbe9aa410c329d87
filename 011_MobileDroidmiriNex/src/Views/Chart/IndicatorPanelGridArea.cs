/*
 * Hosts one indicator panel's chart grid area. It inflates the layout named by LayoutId, looks up
 * its child views by id on first use, and binds them to an IIndicatorPanelViewModel: indicator
 * lines, panel titles, vertical and horizontal grid lines, period separators and drawings. It owns
 * a ChartEdgeEffect that is kept at the view's size and painted over the content. A SizeController
 * tied to the view model's SizeProvider exists only while a view model is set. The view also
 * presents itself as an IGridArea by forwarding its Context, Touch event, Width and Height.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Binding.Bindings;
using Common.Domain.Application.Themes;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Grid;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.miriNex.Views.Chart.Title;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [Register("ctrader.IndicatorPanelGridArea")]
    public class IndicatorPanelGridArea : ChartViewWithInnerControllers<IndicatorPanelGridArea, IIndicatorPanelViewModel>, IGridArea
    {
        private IndicatorLinesView _indicatorLinesView;
        private PanelTitleListView _panelTitleListView;
        private VerticalGridLines _verticalGridLines;
        private HorizontalGridLines _horizontalGridLines;
        private PeriodSeparators _periodSeparators;
        private SizeController _sizeController;
        private DrawingsView _drawingsView;

        public IndicatorPanelGridArea(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The effect is sized here and again on every resize, because Width and Height are
            // usually zero before the first layout pass.
            EdgeEffect = new ChartEdgeEffect(context);
            EdgeEffect.SetSize(Width, Height);
        }

        protected override int LayoutId => Resource.Layout.IndicatorPanelGridArea;

        public event Action SizeChanged;

        public ChartEdgeEffect EdgeEffect { get; }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            // The edge effect is resized before SizeChanged fires, so handlers already see it at
            // the new size.
            EdgeEffect.SetSize(width, height);
            SizeChanged?.Invoke();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Drawing after the base call paints the edge effect over the panel's own content.
            EdgeEffect.Draw(canvas);
        }

        protected override void CreateControllersIfPossible(IIndicatorPanelViewModel newViewModel)
        {
            // A null view model creates no controller, so _sizeController may stay null.
            if (newViewModel != null)
            {
                _sizeController = new SizeController(this, newViewModel.SizeProvider);
            }
        }

        protected override void DisposeControllersIfNeeded()
        {
            // The null check lets disposal run when no controller was created. Resetting the field
            // to null makes a repeated call do nothing.
            _sizeController?.Dispose();
            _sizeController = null;
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Indicator lines and panel titles are each fed from their own collection in the view
            // model.
            bindingSet.BindOneWayNullifyOnDispose(IndicatorLinesView, (v, value) => v.ItemsSource = value, vm => vm.IndicatorLineCollectionViewModel.IndicatorLines);
            bindingSet.BindOneWayNullifyOnDispose(PanelTitleListView, (v, value) => v.ItemsSource = value, vm => vm.TitleCollectionViewModel.Titles);
            BindVerticalGridLines(bindingSet);
            BindHorizontalGridLines(bindingSet);
            BindPeriodSeparators(bindingSet);
            BindDrawingsView(bindingSet);
        }

        private void BindPeriodSeparators(Core.Binding.BindingContext.BindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // Period separators receive the whole panel view model, as well as the frame period,
            // visibility and stroke color.
            bindingSet.BindOneWayNullifyOnDispose(PeriodSeparators, (v, value) => v.PanelViewModel = value, vm => vm);
            bindingSet.BindOneWay(PeriodSeparators, (v, value) => v.ChartFramePeriod = value, vm => vm.ChartContextViewModel.ChartFramePeriod);
            bindingSet.BindVisibility(PeriodSeparators, vm => vm.IsPeriodSeparatorsVisibleViewModel.Value);
            bindingSet.BindOneWay(PeriodSeparators, (v, value) => v.Stroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.PeriodSeparatorsStroke);
        }

        private void BindHorizontalGridLines(Core.Binding.BindingContext.BindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // Both grid line sets derive their visibility from whether Options carries the
            // WithGridLines flag, passed through the same converter.
            bindingSet.BindVisibility(HorizontalGridLines, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.WithGridLines);
            // Unlike the other children, the horizontal lines get the panel view model through
            // BindProperty with BindingMode.Default rather than a one-way setter.
            bindingSet.BindProperty(HorizontalGridLines, v => v.PanelViewModel, vm => vm, BindingMode.Default);
            bindingSet.BindOneWay(HorizontalGridLines, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
        }

        private void BindVerticalGridLines(Core.Binding.BindingContext.BindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            bindingSet.BindVisibility(VerticalGridLines, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.WithGridLines);
            // Only the vertical grid lines also receive the chart's zoom parameters.
            bindingSet.BindOneWay(VerticalGridLines, (v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);
            bindingSet.BindOneWayNullifyOnDispose(VerticalGridLines, (v, value) => v.PanelViewModel = value, vm => vm);
            bindingSet.BindOneWay(VerticalGridLines, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
        }

        private void BindDrawingsView(Core.Binding.BindingContext.BindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // The second binding is chained onto the result of the first, so the drawings view
            // gets both the panel view model and the theme from the colors view model.
            bindingSet.BindOneWayNullifyOnDispose(DrawingsView, (v, value) => v.PanelViewModel = value, vm => vm).BindOneWay(DrawingsView, (v, value) => v.ChartTheme = value, vm => vm.ColorsViewModel.Theme);
        }

        /// <summary>
        /// Each child accessor caches the first lookup result. If FindViewById returns null, the
        /// lookup runs again on the next access.
        /// </summary>
        private HorizontalGridLines HorizontalGridLines => _horizontalGridLines ?? (_horizontalGridLines = FindViewById<HorizontalGridLines>(Resource.Id.HorizontalGridLines));

        private VerticalGridLines VerticalGridLines => _verticalGridLines ?? (_verticalGridLines = FindViewById<VerticalGridLines>(Resource.Id.VerticalGridLines));

        private IndicatorLinesView IndicatorLinesView => _indicatorLinesView ?? (_indicatorLinesView = FindViewById<IndicatorLinesView>(Resource.Id.IndicatorLinesView));

        private PeriodSeparators PeriodSeparators => _periodSeparators ?? (_periodSeparators = FindViewById<PeriodSeparators>(Resource.Id.PeriodSeparators));

        private PanelTitleListView PanelTitleListView => _panelTitleListView ?? (_panelTitleListView = FindViewById<PanelTitleListView>(Resource.Id.PanelTitleListView));

        /// <summary>
        /// DrawingsView is the only child exposed publicly, so other code can reach the drawings
        /// layer.
        /// </summary>
        public DrawingsView DrawingsView => _drawingsView ?? (_drawingsView = FindViewById<DrawingsView>(Resource.Id.DrawingsView));

        /// <summary>
        /// These explicit interface members forward directly to the Android view's own Context,
        /// Touch, Width and Height.
        /// </summary>
        Context IGridArea.Context => Context;

        event EventHandler<TouchEventArgs> IGridArea.Touch
        {
            add => Touch += value;
            remove => Touch -= value;
        }

        /// <summary>
        /// Width and Height are read live on each call, so they report zero until the view has been
        /// laid out.
        /// </summary>
        int Mobile.ViewModels.Base.MvcAbstractions.IViewWithSize.Width => Width;

        int Mobile.ViewModels.Base.MvcAbstractions.IViewWithSize.Height => Height;
    }
}
