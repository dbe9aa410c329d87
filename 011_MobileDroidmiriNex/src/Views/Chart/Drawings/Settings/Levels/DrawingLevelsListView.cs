/*
 * Full-screen fragment that lists a drawing's levels in an expandable recycler view inflated from
 * fragment_drawing_levels_list. In CreateBindings the recycler view first gets a
 * LevelsTemplateSelector, which maps group and level items to their layouts and view holders. The
 * view model's Levels collection is then bound as the expandable items source.
 */
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class DrawingLevelsListView : BaseFullScreenFragment<IDrawingLevelsListViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_drawing_levels_list;

        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IDrawingLevelsListViewModel>, IDrawingLevelsListViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The selector is attached before the items source is bound, so it is in place when
            // the bound items need view types and holders.
            RecyclerView.SetItemTemplateSelector(new LevelsTemplateSelector());
            bindingSet.BindExpandableItemsSource(RecyclerView, vm => vm.Levels);
        }

        public bool DoNotMoveRegion { get; }

        private DecoratedExpandableRecyclerView RecyclerView
        {
            get
            {
                // Resolved through the fragment's View on each access, so it can only be used
                // after the view has been created.
                return this.View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.drawing_levels_recyclerView);
            }
        }
    }
}
