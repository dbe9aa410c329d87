/*
 * Confirmation dialog that touching outside may dismiss, and that passes such touches to its view
 * model as a command.
 */
using Android.Views;
using Core.Binding;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class ModelessConfirmationDialogFragment : ConfirmationDialogFragmentBase<IModelessConfirmationDialogFragmentViewModel>
    {
        protected override bool IsTouchOutsideCancelable => true;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseDialogFragment<IModelessConfirmationDialogFragmentViewModel>, IModelessConfirmationDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Binds the fragment's TouchedOutside target, named by string, to the view model's
            // TouchedOutsideCommand.
            bindingSet.Bind(this)
                .For("TouchedOutside")
                .To(vm => vm.TouchedOutsideCommand);
        }
    }
}
