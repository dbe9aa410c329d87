/*
 * Hosts the partner history tab. It wires a decorated recycler view whose rows show deals and
 * whose header is built by a separate holder. The deals collection feeds the rows, while the tab's
 * own view model becomes the header's data context. Holder creators are registered before the
 * bindings that supply data.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    public class PartnerHistoryTabView : TabFragment<PartnerHistoryTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_partner_history;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<PartnerHistoryTabViewModel>, PartnerHistoryTabViewModel> bindingSet)
        {
            // Base bindings are added first so the tab fragment's shared bindings stay in the same
            // set as the ones below.
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.PartnerHistoryRecyclerView);
            // Each row gets a new holder with no background colour argument, so backgroundColorId
            // stays null.
            recyclerView.SetViewHolderCreator((itemView, context) => new PartnerHistoryRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new PartnerHistoryHeaderRecyclerViewHolder(itemView, context));

            bindingSet.BindProperty(recyclerView, v => v.ItemsSource, vm => vm.Deals);
            // The header receives the entire tab view model, not one deal, so it can bind to
            // tab-level properties.
            bindingSet.BindProperty(recyclerView, v => v.HeaderDataContext, vm => vm);
        }
    }
}
