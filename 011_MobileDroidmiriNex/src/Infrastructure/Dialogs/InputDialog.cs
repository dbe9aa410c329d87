/*
 * Presents a Material text-input dialog and returns a task that completes once, with the entered
 * text or with a failure. Show posts construction to the UI thread. The inflated text field feeds
 * _currentText, and each change re-runs the validator from the options to enable or disable OK.
 * The task ends through OK with the current text, or as a failure through Cancel, through the view
 * detaching from its window, or through a missing or finishing activity. Completion through OK,
 * Cancel or detaching removes the view handlers first.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Google.Android.Material.Dialog;
using Google.Android.Material.TextField;
using Mobile.ViewModels.Services.Dialogs;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using View = Android.Views.View;
using Mobile.Droid.miriNex.Services.MainActivity;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	public class InputDialog
	{
		/// <summary>
		/// Static and shared by all instances; it is resolved from the container the first time any
		/// input dialog is shown.
		/// </summary>
		private static IUIThreadMainActivityProvider? _currentActivityProvider;
		
		static IUIThreadMainActivityProvider CurrentActivityProvider =>
			_currentActivityProvider ??= Resolver.Instance.Resolve<IUIThreadMainActivityProvider>();

		private readonly ILogger _logger = LoggerFactory.GetClassLogger("InputDialog");
		private readonly TaskCompletionSource<DialogResult<string>> _taskCompletionSource = new ();
		private readonly InputDialogOptions _options;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private string? _currentText;
		private AlertDialog? _alertDialog;
		private View? _rootLayout;
		private TextInputLayout? _textInputLayout;

		public InputDialog(InputDialogOptions options, IUIThreadDispatcher uiThreadDispatcher)
		{
			_options = options;
			_uiThreadDispatcher = uiThreadDispatcher;
			// Seeded with the default so that the first validation on show checks the prefilled
			// text.
			_currentText = options.DefaultInputText;
		}

		public Task<DialogResult<string>> Show()
		{
			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				var currentActivity = CurrentActivityProvider.MainActivity;
				
				if (currentActivity is null || currentActivity.IsFinishing) 
				{
					_taskCompletionSource.SetResult(DialogResult.Fail<string>());
					_logger.DevError($"{nameof(InputDialog)}. Current activity is null in the moment of dialog showing");
					return;
				}
				
				var builder = new MaterialAlertDialogBuilder(currentActivity, Resource.Style.ThemeOverlay_AppCompat_Dialog_Alert);
				builder
					.SetTitle(_options.Title)
					.SetView(CreateInnerView(currentActivity))
					.SetPositiveButton(_options.OkButton, OnOkClick)
					.SetNegativeButton(_options.CancelButton, OnCancelClick);
				_alertDialog = builder.Show();
				// Selecting the prefilled text lets typing replace it at once.
				_textInputLayout.EditText.SelectAll();
				// Runs after builder.Show because AlertDialog creates its buttons only when it is
				// shown, and this reads the positive button.
				UpdateOkButtonState();
			});

			return _taskCompletionSource.Task;
		}

		View CreateInnerView(Android.App.Activity mainActivity)
		{
			_rootLayout = Android.Views.LayoutInflater.From(mainActivity).Inflate(Resource.Layout.input_dialog_layout, null).NotNull();
			_rootLayout.ViewDetachedFromWindow += OnDetached;
			_textInputLayout = _rootLayout.FindViewById<TextInputLayout>(Resource.Id.textInputLayout).NotNull();
			_textInputLayout.EditText.NotNull().Text = _options.DefaultInputText;
			_textInputLayout.EditText.NotNull().TextChanged += OnTextChanged;

			return _rootLayout;
		}

		void UpdateOkButtonState()
		{
			_alertDialog!.GetButton((int)Android.Content.DialogButtonType.Positive).Enabled = ValidateText(_currentText);
		}

		/// <summary>
		/// Covers the view leaving the window without OK or Cancel, so the caller is not left
		/// waiting; after any earlier completion, TrySetResult makes this a no-op.
		/// </summary>
		void OnDetached(object? sender, View.ViewDetachedFromWindowEventArgs e)
		{
			_logger.Info(nameof(OnDetached));
			Unsubscribe();
			_taskCompletionSource.TrySetResult(DialogResult.Fail<string>());
		}

		void OnOkClick(object? sender, Android.Content.DialogClickEventArgs e)
		{
			_logger.Info(nameof(OnOkClick));
			TrySetResult(DialogResult.Success(_currentText));
		}

		void OnCancelClick(object? sender, Android.Content.DialogClickEventArgs e)
		{
			_logger.Info(nameof(OnCancelClick));
			TrySetResult(DialogResult.Fail<string>());
		}

		void TrySetResult(DialogResult<string> dialogResult)
		{
			// Handlers are removed before Dismiss so that the detach caused by Dismiss does not
			// reach OnDetached; Dismiss runs only for the call that actually completed the task.
			Unsubscribe();
			if (_taskCompletionSource.TrySetResult(dialogResult))
			{
				_alertDialog!.Dismiss();
			}
		}

		void Unsubscribe()
		{
			_textInputLayout!.EditText.TextChanged -= OnTextChanged;
			_rootLayout!.ViewDetachedFromWindow -= OnDetached;
		}

		/// <summary>
		/// The text is valid only when the validator returns no error message for it.
		/// </summary>
		bool ValidateText(string? value) => _options.Validator.GetErrorMessage(value) is null;

		void OnTextChanged(object? sender, Android.Text.TextChangedEventArgs e)
		{
			_currentText = ((Android.Widget.EditText) sender!).Text;
			UpdateOkButtonState();
		}
	}
}
