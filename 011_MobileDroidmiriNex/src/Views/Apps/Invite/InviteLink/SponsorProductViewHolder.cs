/*
 * Recycler row for one sponsor product. It binds a radio button to the item's selected flag, shows
 * the product's name, type and link, and sends taps on a dedicated click area to the item's select
 * command. Each view property looks up its view by resource id on every access rather than caching
 * it.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InviteLink
{
  public sealed class SponsorProductViewHolder : BaseRecyclerViewHolder<ISponsorProductViewModel>
  {
    public SponsorProductViewHolder(View view, IMvxAndroidBindingContext context)
      : base(view, context)
    {
    }

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISponsorProductViewModel>, ISponsorProductViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);
      // The radio button shows the item's IsSelected value.
      bindingSet.BindChecked(SelectedRadioButton, vm => vm.IsSelected);
      
      bindingSet.BindText(NameTextView, vm => vm.Name);
      
      bindingSet.BindText(TypeTextView, vm => vm.Type);
      
      bindingSet.BindText(LinkTextView, vm => vm.Link);
      
      // Taps are taken by the separate click view, so selecting a row goes through SelectCommand
      // rather than the radio button.
      bindingSet.BindClick(ClickArea, vm => vm.SelectCommand);
    }

    private RadioButton SelectedRadioButton => FindViewById<RadioButton>(Resource.Id.sponsorProductView_selectedRadioButton);

    private TextView NameTextView => FindViewById<TextView>(Resource.Id.sponsorProductView_nameTextView);

    private TextView TypeTextView => FindViewById<TextView>(Resource.Id.sponsorProductView_typeTextView);

    private TextView LinkTextView => FindViewById<TextView>(Resource.Id.sponsorProductView_linkTextView);
    
    private View ClickArea => FindViewById<View>(Resource.Id.sponsorProductView_clickView);
  }
}
