/*
 * Full-screen list of sponsor products. After the layout is created, it gives the recycler view a
 * creator that builds a SponsorProductViewHolder for each row. A binding then supplies the view
 * model's Products as the items source.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.Invite.InviteLink;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InviteLink
{
  public class SponsorProductsView : BaseFullScreenFragment<ISponsorProductsViewModel>
  {
    protected override int LayoutId => Resource.Layout.apps_invite_InviteLink_SponsorProductsView;

    protected override void OnLayoutCreated()
    {
      base.OnLayoutCreated();
      // Each row holder receives the item view and binding context passed in by the recycler view.
      RecyclerView.SetViewHolderCreator((itemView, context) => new SponsorProductViewHolder(itemView, context));
    }

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISponsorProductsViewModel>, ISponsorProductsViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);
      // Each entry in Products becomes one row bound through SponsorProductViewHolder.
      bindingSet.BindItemsSource(RecyclerView, vm => vm.Products);
    }
    
    private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.sponsorProductsView_recyclerView);

    public bool DoNotMoveRegion => false;
  }
}
