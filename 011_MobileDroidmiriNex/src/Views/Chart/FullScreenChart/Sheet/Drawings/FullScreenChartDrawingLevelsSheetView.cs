/*
 * Shows the level parameters of a drawing as a list inside a sheet, bound to an
 * IDrawingLevelsSheetViewModel. When the layout is ready, the recycler gets the drawing template
 * selector so each parameter row gets its own layout. Its items come from the view model's
 * Parameters.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    [Register("ctrader.FullScreenChartDrawingLevelsSheetView")]
    public sealed class FullScreenChartDrawingLevelsSheetView : BindableConstraintView<FullScreenChartDrawingLevelsSheetView, IDrawingLevelsSheetViewModel>
    {
        public int DoNotMoveRegion;
        public FullScreenChartDrawingLevelsSheetView(Context context)
            : base(context, null)
        {
        }

        public FullScreenChartDrawingLevelsSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.full_screen_chart_drawing_levels_sheet_view;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The selector is installed once per inflated layout, before rows are produced from
            // the bound Parameters.
            DecoratedRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());
        }

        protected override void CreateBindings(BindingDescriptionSet<FullScreenChartDrawingLevelsSheetView, IDrawingLevelsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindItemsSource(DecoratedRecyclerView, vm => vm.Parameters);
        }

        /// <summary>
        /// Looked up by id on every access, so it returns null if the layout has not been inflated.
        /// </summary>
        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.decorated_recycler_view);
    }
}
