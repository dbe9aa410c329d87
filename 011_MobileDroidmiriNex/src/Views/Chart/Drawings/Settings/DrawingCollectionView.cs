/*
 * Shows the view model's drawing collection as an expandable list in a full-screen fragment, with
 * a hint text in its place when the collection is empty. CreateBindings first runs the base
 * bindings. It then gives the list its template selector and a footer holder factory. Last, it
 * binds the items, the footer context, the scroll index and the two opposite visibilities.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingCollectionView : BaseFullScreenFragment<IDrawingCollectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.FragmentDrawingCollection;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IDrawingCollectionViewModel>, IDrawingCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            DecoratedExpandableRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());

            DecoratedExpandableRecyclerView.SetFooterViewHolderCreator((itemView, context) => new MvxRecyclerViewHolder(itemView, context));

            // IsEmpty drives an inverted visibility on the list and a plain one on the tooltip, so
            // exactly one of the two shows at a time. The footer's data context is the whole view
            // model rather than one item.
            bindingSet.BindExpandableItemsSource(DecoratedExpandableRecyclerView, vm => vm.DrawingCollection)
                      .BindProperty(DecoratedExpandableRecyclerView, v => v.FooterDataContext, vm => vm)
                      .BindIndexToScroll(DecoratedExpandableRecyclerView, vm => vm.IndexToScroll)
                      .BindInvertedVisibility(DecoratedExpandableRecyclerView, vm => vm.IsEmpty)
                      .BindVisibility(TooltipText, vm => vm.IsEmpty);
        }

        protected override void Localize(View view)
        {
            TooltipText.Text = MobileStrings.TapPlusbuttonToAddANewDrawingToTheChart;
        }

        private DecoratedExpandableRecyclerView DecoratedExpandableRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.DecoratedExpandableRecyclerView);

        private TextView TooltipText => View.FindViewById<TextView>(Resource.Id.TooltipText);
    }
}
