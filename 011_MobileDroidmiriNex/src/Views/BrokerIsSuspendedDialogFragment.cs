/*
 * Non-cancelable dialog for a suspended broker that binds the view model's Title and Content to
 * the title and content views of the dialog_broker_is_suspended layout. Touching outside does not
 * dismiss it.
 */
using Android.Views;
using Android.Widget;
using Core.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class BrokerIsSuspendedDialogFragment : BaseDialogFragment<BrokerIsSuspendedDialogViewModel>
    {
        protected override bool IsTouchOutsideCancelable => false;
        protected override int LayoutId => Resource.Layout.dialog_broker_is_suspended;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseDialogFragment<BrokerIsSuspendedDialogViewModel>, BrokerIsSuspendedDialogViewModel> bindingSet)
        {
            // Base bindings are kept, and the two text bindings are added after them.
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(ContentTextView, vm => vm.Content);
        }

        /// <summary>
        /// Both views are looked up on each access, not cached.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);
        private TextView ContentTextView => FindViewById<TextView>(Resource.Id.content);
    }
}
