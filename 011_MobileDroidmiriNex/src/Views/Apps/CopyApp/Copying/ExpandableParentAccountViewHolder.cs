/*
 * Renders the expandable parent-account group row and binds it to an
 * ExpandableParentAccountViewModel. Tapping the row runs the toggle command, and the checkbox only
 * mirrors the resulting expanded state. The account title, the details and a live or demo icon
 * come from the nested AccountViewModel. A warning icon is shown when the account needs
 * confirmation and has its own click command.
 */
using AndroidX.AppCompat.Widget;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying
{
    public class ExpandableParentAccountViewHolder : BaseRecyclerViewHolder<ExpandableParentAccountViewModel>
    {
        public ExpandableParentAccountViewHolder(
            View itemView,
            CoreBinding.Binding.IMvxAndroidBindingContext context)   : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseRecyclerViewHolder<ExpandableParentAccountViewModel>,
                ExpandableParentAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet
                .BindChecked(GroupExpandedCheckBox, vm => vm.IsExpanded, BindingMode.OneWay)
                .BindClick(ItemView, model => model.ToggleIsExpandedCommand)
                .BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title)
                .BindDrawableId(AccountIconImageView, 
                    vm => vm.AccountViewModel.IsLive,
                    isLive => isLive ? Resource.Drawable.img_account_header_live : Resource.Drawable.img_account_header_demo)
                .BindText(AccountDetailsTextView, vm => vm.AccountViewModel.Details)
                .BindVisibility(WarningIconImageView, vm => vm.AccountViewModel.IsConfirmationRequired)
                .BindClick(WarningIconImageView, vm => vm.AccountViewModel.ConfirmationRequiredForInteractWithStrategiesCommand)

                ;
        }

        private TextView AccountLoginTextView => FindViewById<TextView>(Resource.Id.accountLoginTextView);
        private AppCompatImageView AccountIconImageView => FindViewById<AppCompatImageView>(Resource.Id.accountImageView);
        private TextView AccountDetailsTextView => FindViewById<TextView>(Resource.Id.accountDetailsTextView);
        /// <summary>
        /// The expansion checkbox is looked up by its own id, expansionCheckBox, which differs from
        /// the property name.
        /// </summary>
        private CheckBox GroupExpandedCheckBox => FindViewById<CheckBox>(Resource.Id.expansionCheckBox);
        private AppCompatImageView WarningIconImageView => FindViewById<AppCompatImageView>(Resource.Id.warningImageView);
    }
}
