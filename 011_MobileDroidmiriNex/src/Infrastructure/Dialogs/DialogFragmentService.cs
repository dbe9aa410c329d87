/*
 * Shows alerts and the chart tutorial offer from any thread. Each method creates a
 * TaskCompletionSource, does its UI work through the UI-thread dispatcher and returns the task at
 * once; the task completes a single time, with whichever result arrives first. ShowDialogAsync
 * lets the buttons, a cancel and the cancellation token race to set that result.
 * ShowChartTutorialConfirmation navigates to the tutorial dialog's view model, giving it a
 * ClosingNavigation whose close yields Later or NoThanks and a start action that yields Start.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Persistence;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Google.Android.Material.Dialog;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	/// <summary>
	/// Shows DialogServiceBase's alerts as Material alert dialogs on the UI thread, and the chart tutorial offer as
	/// its dialog fragment.
	/// </summary>
	public class DialogFragmentService : IDialogFragmentService
	{
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
		private readonly INavigationService _navigationService;
		private readonly IPersistenceService _persistenceService;

		public DialogFragmentService(IUIThreadDispatcher uiThreadDispatcher, IUIThreadMainActivityProvider uiThreadMainActivityProvider,
			INavigationService navigationService, IPersistenceService persistenceService)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
			_uiThreadMainActivityProvider = uiThreadMainActivityProvider;
			_navigationService = navigationService;
			_persistenceService = persistenceService;
		}

		public Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle,
			string negativeButtonTitle, bool isModal, IPublicCancellationToken cancellationToken)
		{
			var taskSource = new TaskCompletionSource<DialogResult<DialogButton>>();
			// The task is returned before this runs; everything inside happens later on the UI
			// thread.
			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				var activity = _uiThreadMainActivityProvider.MainActivity;
				// A missing or finishing activity, or a token already cancelled by the time the UI
				// thread gets here, gives Fail and shows nothing.
				if (activity is null || activity.IsFinishing || cancellationToken.IsCancellationRequested)
				{
					taskSource.TrySetResult(DialogResult.Fail<DialogButton>());
					return;
				}

				// SetCancelable(!isModal) makes a modal dialog ignore the back key and taps
				// outside it, so only its buttons can end it; a null or empty positive title falls
				// back to the localized OK.
				var builder = new MaterialAlertDialogBuilder(activity)
					.SetTitle(title)
					.SetMessage(content)
					.SetCancelable(!isModal)
					.SetPositiveButton(string.IsNullOrEmpty(positiveButtonTitle) ? LocalizedStrings.MobileStrings.OK : positiveButtonTitle,
						(_, _) => taskSource.TrySetResult(DialogResult.Success(DialogButton.Positive)))
					.SetOnCancelListener(new DialogInterfaceOnCancelListener<DialogResult<DialogButton>>(taskSource, DialogResult.Fail<DialogButton>()));
				// An empty negative title makes a one-button dialog.
				if (!string.IsNullOrEmpty(negativeButtonTitle))
					builder.SetNegativeButton(negativeButtonTitle, (_, _) => taskSource.TrySetResult(DialogResult.Success(DialogButton.Negative)));
				AlertDialog dialog = builder.Show();
				// Cancellation sets Fail on the UI thread and dismisses the dialog only if no
				// button or cancel has completed the result first, so a dialog that was already
				// answered is left alone.
				cancellationToken.Register(() => _uiThreadDispatcher.ExecuteAsync(() =>
				{
					if (taskSource.TrySetResult(DialogResult.Fail<DialogButton>()))
						dialog.Dismiss();
				}));
			});

			return taskSource.Task;
		}

		public Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken cancellationToken)
		{
			var taskSource = new TaskCompletionSource<ChartTutorialConfirmationResult>();
			var navigation = new ClosingNavigation(_navigationService, () =>
			{
				// Start and No thanks both mark the offer shown and close; Start then runs the tutorial action at once,
				// so No thanks is decided after it on the UI thread.
				if (!_persistenceService.GetMementoBy<ChartTutorialMemento>().IsShown)
					taskSource.TrySetResult(ChartTutorialConfirmationResult.Later);
				else
					_uiThreadDispatcher.ExecuteAsync(() => taskSource.TrySetResult(ChartTutorialConfirmationResult.NoThanks));
			});
			// Cancelling only cancels the task; the dialog stays open, and any later answer is
			// dropped because the task is already complete.
			cancellationToken.Register(() => taskSource.TrySetCanceled());
			// The view model gets the wrapping navigation, so its close passes through
			// ClosingNavigation, and its start action sets Start.
			_uiThreadDispatcher.ExecuteAsync(() => _navigationService.Navigate(new ChartTutorialConfirmationDialogFragmentViewModel(
				_persistenceService, navigation, () => taskSource.TrySetResult(ChartTutorialConfirmationResult.Start))));

			return taskSource.Task;
		}

		/// <summary>The dialog's navigation: its GoBack closes it and reports the answer.</summary>
		private sealed class ClosingNavigation : INavigationService
		{
			private readonly INavigationService _inner;
			private readonly Action _closed;

			public ClosingNavigation(INavigationService inner, Action closed)
			{
				_inner = inner;
				_closed = closed;
			}

			public void Navigate(object viewModel) => _inner.Navigate(viewModel);

			public void GoBack()
			{
				// The inner GoBack runs first so that the dialog is closed before the result is
				// decided.
				_inner.GoBack();
				_closed();
			}
		}
	}
}
