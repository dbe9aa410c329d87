/*
 * Adapts a .NET Action to Android's dialog cancel-listener interface, so a dialog's cancel
 * callback runs that delegate; the Java.Lang.Object base lets the instance be handed to Java.
 */
using Android.Content;
using Java.Lang;
using DialogInterface = Android.Content.IDialogInterface;
using IDialogInterfaceOnCancelListener = Android.Content.IDialogInterfaceOnCancelListener;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnCancelListenerActionWrapper : Object, Android.Content.IDialogInterfaceOnCancelListener
    {
        private readonly System.Action _onCanceledAction;

        public OnCancelListenerActionWrapper(System.Action onCanceledAction)
        {
            _onCanceledAction = onCanceledAction;
        }

        public void OnCancel(DialogInterface dialog)
        {
            // The dialog argument is not passed on; a null action given to the constructor throws
            // here.
            _onCanceledAction();
        }
    }
}
