/*
 * Shows Android dialogs on behalf of view models and turns the callbacks of Material alert dialogs
 * into awaitable tasks. Each hand-built dialog is posted to the UI thread through the dispatcher
 * and looks up the main activity there. Its click or cancel listeners then complete a
 * TaskCompletionSource, and the method returns that source's task, so callers wait for the user
 * rather than for the dispatch. Generic confirmations and message boxes go to DialogServiceBase
 * and the chart tutorial goes to the lazily resolved fragment service. The plain dialog first
 * waits for the postpone service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Google.Android.Material.Dialog;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.CommandViewModel;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.Droid.miriNex.Services.MainActivity;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	public class DialogService : DialogServiceBase, IDialogService
	{
		private const string CurrentActivityIsNullMessagePattern = "{0}. Current activity is null in the moment of dialog showing";
		
		/// <summary>
		/// Resolved on the first read of Value, so the fragment service is created only when the
		/// chart tutorial dialog is first shown.
		/// </summary>
		private readonly Lazy<IDialogFragmentService> _dialogFragmentServiceLazy;
		private readonly IDialogPostponeService _dialogPostponeService;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
		private readonly ILogger _logger = LoggerFactory.GetClassLogger("DialogService");

		public DialogService(
			IDialogPostponeService dialogPostponeService, 
			IUIThreadDispatcher uiThreadDispatcher,
			IUIThreadMainActivityProvider uiThreadMainActivityProvider,
			Lazy<IDialogFragmentService> dialogFragmentServiceLazy) : base(dialogFragmentServiceLazy)
		{
			_dialogPostponeService = dialogPostponeService;
			_uiThreadDispatcher = uiThreadDispatcher;
			_uiThreadMainActivityProvider = uiThreadMainActivityProvider;
			_dialogFragmentServiceLazy = dialogFragmentServiceLazy;
		}

		/// <summary>
		/// Read anew on every access, so a dispatched callback sees the activity current at that
		/// moment rather than the one current when the method was called.
		/// </summary>
		Activity? CurrentActivity => _uiThreadMainActivityProvider.MainActivity;

		public async Task<DialogResult<ChartTutorialConfirmationResult>>
			ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken)
		{
			Log(nameof(ShowChartTutorialConfirmation), null);
			// The result is wrapped as success unconditionally; this method has no failure path.
			ChartTutorialConfirmationResult confirmationResult = await _dialogFragmentServiceLazy.Value.ShowChartTutorialConfirmation(publicCancellationToken);
			
			return DialogResult.Success(confirmationResult);
		}

		public Task<DialogResult<bool>> ShowUsaResidencyConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
		{
			return base.ShowModalConfirmationAsync(title, content, okButton, cancelButton, cancellationToken);
		}

		public Task ShowUsaResidencyMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken)
		{
			// Reuses the confirmation path with the single button as its OK button; the bool
			// result is not exposed, because the returned Task carries no value.
			return base.ShowModalConfirmationAsync(title, content, button, string.Empty, cancellationToken);
		}

		public async Task<DialogResult<T>> ShowSingleChoiceItemsDialogAsync<T>(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor)
		{
			Log(nameof(ShowSingleChoiceItemsDialogAsync), title);
			var singleChoiceItemsDialog = new SingleChoiceItemsDialog<T>(
				title,
				items,
				preselectedItem,
				displayNameAccessor, 
				_uiThreadDispatcher, 
				_uiThreadMainActivityProvider);
			
			return await singleChoiceItemsDialog.ShowAsync();
		}

		public Task<DialogResult<string>> ShowTextInputDialogAsync(InputDialogOptions options)
		{
			Log(nameof(ShowTextInputDialogAsync), options.Title);
			var inputDialog = new InputDialog(options, _uiThreadDispatcher);

			return inputDialog.Show();
		}

		public async Task<DialogResult<bool>> ShowActionsDialog<T>(string title, T[] items) where T : ICommandViewModel
		{
			Log(nameof(ShowActionsDialog), title);
			var taskSource = new TaskCompletionSource<bool>();

			// The dispatch is not awaited. The method waits on taskSource instead, which completes
			// when the user picks an item, when the user cancels, or when no activity is
			// available.
			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				if (CurrentActivity is null)
				{
					// With no activity, the caller still gets a success result, carrying false.
					taskSource.TrySetResult(false);
					_logger.Info(CurrentActivityIsNullMessagePattern, nameof(ShowActionsDialog));
					return;
				}

				// The task is completed before the chosen item's command runs; e.Which indexes
				// into items because the titles are listed in array order.
				EventHandler<DialogClickEventArgs> onClick = (_, e) =>
				{
					taskSource.SetResult(true);
					items[e.Which].Command.Execute();
				};

				MaterialAlertDialogBuilder materialAlertDialogBuilder = new MaterialAlertDialogBuilder(CurrentActivity);
				// The cancel listener completes the task with false when the list is dismissed by
				// back or by a touch outside it.
				AlertDialog.Builder builder = materialAlertDialogBuilder
					.SetTitle(title)
					.SetItems(items.Select(x => x.Title).ToArray(), onClick)
					.SetOnCancelListener(new DialogInterfaceOnCancelListener<bool>(taskSource, false));
				builder.Show();
			});
			
			return DialogResult.Success(await taskSource.Task);
		}

		public Task<bool> ShowCheckBoxesDialogAsync<T> (Func<string> titleGetter, T[] items) where T: ICheckBoxItemViewModel
		{
			var title = titleGetter();
			Log(nameof(ShowCheckBoxesDialogAsync), title);
			var taskCompletionSource = new TaskCompletionSource<bool>();

			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				if (CurrentActivity is null)
				{
					taskCompletionSource.SetResult(false);
					_logger.Info(CurrentActivityIsNullMessagePattern, nameof(ShowCheckBoxesDialogAsync));
					return;
				}

				// Each toggle is written to its item immediately, so pressing Cancel leaves those
				// changes in place.
				EventHandler<DialogMultiChoiceClickEventArgs> onChange = (_, args) => items[args.Which].IsChecked = args.IsChecked;
				EventHandler<DialogClickEventArgs> onOk = (sender, args) =>
				{
					var alertDialog = (AlertDialog) sender;
					// Re-reads every row's checked state from the list view, so the items match
					// what is shown when OK is pressed.
					for (var i = 0; i < items.Length; ++i)
					{
						items[i].IsChecked = alertDialog.ListView.IsItemChecked(i);
					}

					taskCompletionSource.TrySetResult(true);
				};
				// TrySetResult keeps a second completion attempt, such as the cancel listener
				// firing later, from throwing.
				EventHandler<DialogClickEventArgs> onCancel = (_, args) => taskCompletionSource.TrySetResult(false);
				MaterialAlertDialogBuilder materialAlertDialogBuilder = new MaterialAlertDialogBuilder(CurrentActivity);
				AlertDialog.Builder builder = materialAlertDialogBuilder
					.SetTitle(title)
					.SetMultiChoiceItems(items.Select(x => x.Title).ToArray(), items.Select(x => x.IsChecked).ToArray(),
						onChange)
					.SetPositiveButton(MobileStrings.OK, onOk)
					.SetNegativeButton(MobileStrings.Cancel, onCancel)
					.SetOnCancelListener(new DialogInterfaceOnCancelListener<bool>(taskCompletionSource, false));
				builder.Show();
			});
			
			return taskCompletionSource.Task;
		}

		public override async Task<DialogResult<DialogButton>> ShowDialogAsync(
			string title, string content, string positiveButtonTitle = null, string negativeButtonTitle = null)
		{
			// The dialog is shown only after the postpone service's task completes.
			await _dialogPostponeService.PostponeFinished();

			return await base.ShowDialogAsync(title, content, positiveButtonTitle, negativeButtonTitle);
		}

		/// <summary>
		/// These explicit implementations route IDialogService calls to the base class versions.
		/// </summary>
		Task IDialogService.ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken) =>
			base.ShowMessageBoxAsync(title, content, button, cancellationToken);

		Task<DialogResult<bool>> IDialogService.ShowModalConfirmationAsync(string title, string content, string okButton,
			string cancelButton, IPublicCancellationToken cancellationToken) =>
			base.ShowModalConfirmationAsync(title, content, okButton, cancelButton, cancellationToken);

		Task<DialogResult<bool>> IDialogService.ShowModalConfirmationWithNavigationLockAsync(string title, string content,
			string okButton, string cancelButton, IPublicCancellationToken cancellationToken) =>
			base.ShowModalConfirmationWithNavigationLockAsync(title, content, okButton, cancelButton, cancellationToken);

		Task<DialogResult<bool>> IDialogService.ShowConfirmationAsync(string title, string content, string okButton, string cancelButton,
			IPublicCancellationToken cancellationToken) => base.ShowConfirmationAsync(title, content, okButton, cancelButton, cancellationToken);

		Task IDialogService.ShowPriceAlertAsync(string title, string content) =>
			base.ShowPriceAlertAsync(title, content);
	}
}
