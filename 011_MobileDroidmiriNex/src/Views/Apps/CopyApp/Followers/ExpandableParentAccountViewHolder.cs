/*
 * Binds one expandable parent account row. A tap anywhere on the row runs the toggle command, and
 * the check box reflects IsExpanded. The login title, the details text and an icon chosen by
 * IsLive all come from the nested AccountViewModel.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
	public class ExpandableParentAccountViewHolder : BaseRecyclerViewHolder<ExpandableParentAccountViewModel>
    {
	    public ExpandableParentAccountViewHolder (View itemView, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context) : base (itemView, context) { }

	    private TextView AccountLoginTextView => FindViewById<TextView>(Resource.Id.account_login_text_view);
	    private AppCompatImageView AccountIconImageView => FindViewById<AppCompatImageView>(Resource.Id.account_icon_image_view);
	    private TextView AccountDetailsTextView => FindViewById<TextView>(Resource.Id.account_details_text_view);
	    private CheckBox GroupExpandedCheckBox => FindViewById<CheckBox>(Resource.Id.group_expanded_checkBox);


        protected override void CreateBindings(View view,
            Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ExpandableParentAccountViewModel>, ExpandableParentAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Expansion is toggled by the click on the whole ItemView through
            // ToggleIsExpandedCommand. The check box is bound to IsExpanded so it shows the
            // resulting state.
            bindingSet.BindChecked(GroupExpandedCheckBox, vm => vm.IsExpanded)
                                 .BindClick(ItemView, model => model.ToggleIsExpandedCommand)
                                 .BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title)
                                 .BindDrawableId(AccountIconImageView, vm => vm.AccountViewModel.IsLive, (isLive) => isLive ? 2131165905 : 2131165576)
                                 .BindText(AccountDetailsTextView, vm => vm.AccountViewModel.Details);
        }
    }
}
