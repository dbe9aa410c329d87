/*
 * Shows price and time level parameters of a drawing in a sheet, bound to an
 * IPriceTimeLevelsSheetViewModel. A horizontal strip lists the parameters, and its factory builds
 * a text parameter view for each one. Below it, a recycler lists the contained parameters of the
 * selected parameter, and it is visible only while a parameter is selected. Views are found by id
 * on each access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    [Register("ctrader.FullScreenChartPriceTimeLevelsSheetView")]
    public sealed class
        FullScreenChartPriceTimeLevelsSheetView : BindableConstraintView<FullScreenChartPriceTimeLevelsSheetView,
            IPriceTimeLevelsSheetViewModel>
    {
        public FullScreenChartPriceTimeLevelsSheetView(Context context)
            : base(context, null)
        {
        }

        public FullScreenChartPriceTimeLevelsSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.full_screen_chart_price_time_levels_sheet_view;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Registering the factory here means the strip can build views for the Parameters
            // collection bound in CreateBindings.
            HorizontalItemsControl.SetViewFactory(ViewFactory);
        }

        /// <summary>
        /// Supports only text parameter view models. Any other item in Parameters, including null,
        /// falls to the default and throws, so every entry in this sheet's Parameters must
        /// implement the text parameter interface.
        /// </summary>
        private static View ViewFactory(object viewModel, Context context)
        {
            switch (viewModel)
            {
                case IDrawingParametersSheetTextParameterViewModel textParameterViewModel:
                    return new DrawingParametersSheetTextParameterView(context)
                    {
                        DataContext = textParameterViewModel
                    };

                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void CreateBindings(
            BindingDescriptionSet<FullScreenChartPriceTimeLevelsSheetView, IPriceTimeLevelsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Rows for the selected parameter's contents take their layouts from the drawing
            // template selector.
            SelectedParameterDecoratedRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());

            // Parameters fill the strip. The selected parameter's ContainedParameters fill the
            // recycler, which is hidden while SelectedParameter is null.
            bindingSet.BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
                .BindItemsSource(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter.ContainedParameters)
                .BindVisibility(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter,
                    parameter => parameter != null);
        }

        private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.horizontal_items_control);

        private DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.selected_parameter_decorated_recycler_view);

        private View Separator => FindViewById<View>(Resource.Id.separator);
    }
}
