/*
 * Confirmation dialog that touching outside cannot dismiss, with all bindings from the shared
 * base.
 */
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class ModalConfirmationDialogFragment : ConfirmationDialogFragmentBase<IModalConfirmationDialogFragmentViewModel>
    {
        protected override bool IsTouchOutsideCancelable => false;
    }
}
