/*
 * Turns Android's dialog cancel callback into a .NET Canceled event, raised with this wrapper as
 * sender and empty arguments; with no subscribers the callback does nothing.
 */
using System;
using Android.Content;
using Java.Lang;
using DialogInterface = Android.Content.IDialogInterface;
using IDialogInterfaceOnCancelListener = Android.Content.IDialogInterfaceOnCancelListener;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnCancelListenerEventWrapper : Object, Android.Content.IDialogInterfaceOnCancelListener
    {
        public event EventHandler Canceled;

        public void OnCancel(DialogInterface dialog)
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }
    }
}
