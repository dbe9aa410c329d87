using System.Threading.Tasks;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	/// <summary>
	/// Completes a dialog's task with a fixed value when the dialog is cancelled (back press or outside tap).
	/// </summary>
	public class DialogInterfaceOnCancelListener<T> : Java.Lang.Object, IDialogInterfaceOnCancelListener
	{
		private readonly TaskCompletionSource<T> _taskCompletionSource;
		private readonly T _value;

		public DialogInterfaceOnCancelListener(TaskCompletionSource<T> taskCompletionSource, T value)
		{
			_taskCompletionSource = taskCompletionSource;
			_value = value;
		}

		public void OnCancel(IDialogInterface dialog) => _taskCompletionSource.TrySetResult(_value);
	}
}
