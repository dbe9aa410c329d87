/*
 * Shows one BBSP level as a composite view whose layout holds a line-level child and a details
 * child, both fed from a single IBbspLevelViewModel. The line-level child gets the whole view
 * model as its data context, while the details child receives each value it draws through one-way
 * setters. The panel-context binding is nullified on dispose, so the details view's PanelContext
 * setter runs with null and unsubscribes from the old context's transformation event.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    public class BbspDetailedLevelView : BindableConstraintView<BbspDetailedLevelView, IBbspLevelViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.view_bbsp_line;

        public BbspDetailedLevelView(Context context)
            : base(context, null)
        {
        }

        public BbspDetailedLevelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<BbspDetailedLevelView, IBbspLevelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(BbspLineLevelView, vm => vm)
                      .BindOneWayNullifyOnDispose(BbspLineDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                      .BindOneWay(BbspLineDetailsView, (v, value) => v.LevelType = value, vm => vm.LevelType)
                      .BindOneWay(BbspLineDetailsView, (v, value) => v.Price = value, vm => vm.Price)
                      .BindOneWay(BbspLineDetailsView, (v, value) => v.Pips = value, vm => vm.FormattedPips)
                      .BindOneWay(BbspLineDetailsView, (v, value) => v.Title = value, vm => vm.Title)
                      .BindOneWay(BbspLineDetailsView, (v, value) => v.TapCommand = value, vm => vm.TapCommand);
        }

        /// <summary>
        /// Looked up by id on every access rather than cached, so each binding call above performs
        /// its own search.
        /// </summary>
        private BbspLineLevelView BbspLineLevelView => FindViewById<BbspLineLevelView>(Resource.Id.view_bbsp_line_level);

        private BbspLineDetailsView BbspLineDetailsView => FindViewById<BbspLineDetailsView>(Resource.Id.view_bbsp_line_details);
    }
}
