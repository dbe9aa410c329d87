/*
 * Shows a single-choice list built from the items and resolves the returned task with the item
 * that is tapped. ShowAsync posts its work to the UI thread, marks the preselected item as
 * checked, and completes a TaskCompletionSource from either the item click or the cancel listener.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Core.Framework.Extension.Threading;
using Google.Android.Material.Dialog;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	/// <summary>
	/// A list of items with the preselected one marked; tapping an item chooses it (Success), cancelling or a
	/// missing activity gives Fail.
	/// </summary>
	public class SingleChoiceItemsDialog<T>
	{
		private readonly string _title;
		private readonly T[] _items;
		private readonly T _preselectedItem;
		private readonly Func<T, string> _displayNameAccessor;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

		public SingleChoiceItemsDialog(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor,
			IUIThreadDispatcher uiThreadDispatcher, IUIThreadMainActivityProvider uiThreadMainActivityProvider)
		{
			_title = title;
			_items = items;
			_preselectedItem = preselectedItem;
			_displayNameAccessor = displayNameAccessor;
			_uiThreadDispatcher = uiThreadDispatcher;
			_uiThreadMainActivityProvider = uiThreadMainActivityProvider;
		}

		public Task<DialogResult<T>> ShowAsync()
		{
			var taskSource = new TaskCompletionSource<DialogResult<T>>();
			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				var activity = _uiThreadMainActivityProvider.MainActivity;
				if (activity is null || activity.IsFinishing)
				{
					taskSource.TrySetResult(DialogResult.Fail<T>());
					return;
				}

				// Array.IndexOf uses default equality, so a preselected item that is not in the
				// list gives -1 and no row is checked; for example, items [A, B, C] with B
				// preselected gives 1.
				var checkedIndex = Array.IndexOf(_items, _preselectedItem);
				// Names keep the order of _items, so the index the dialog reports is also an index
				// into _items.
				var names = _items.Select(_displayNameAccessor).ToArray();
				new MaterialAlertDialogBuilder(activity)
					.SetTitle(_title)
					.SetSingleChoiceItems(names, checkedIndex, (sender, e) =>
					{
						// e.Which is the tapped row; the result is set before Dismiss, and
						// dismissing does not raise the cancel listener, so the result stays
						// Success.
						taskSource.TrySetResult(DialogResult.Success(_items[e.Which]));
						((IDialogInterface)sender).Dismiss();
					})
					.SetOnCancelListener(new DialogInterfaceOnCancelListener<DialogResult<T>>(taskSource, DialogResult.Fail<T>()))
					.Show();
			});

			return taskSource.Task;
		}
	}
}
