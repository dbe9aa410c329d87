using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;

namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>The button that closed a two-button dialog.</summary>
    public enum DialogButton
    {
        Positive,
        Negative
    }

    /// <summary>Shows the app's alert dialogs; each task completes when the dialog closes.</summary>
    public interface IDialogService
    {
        Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken);

        /// <summary>Success(true) on OK, Success(false) on Cancel; the user cannot dismiss it otherwise.</summary>
        Task<DialogResult<bool>> ShowModalConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

        Task<DialogResult<bool>> ShowModalConfirmationWithNavigationLockAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

        /// <summary>Success(true) on OK, Success(false) on Cancel, Fail when dismissed.</summary>
        Task<DialogResult<bool>> ShowConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

        Task ShowPriceAlertAsync(string title, string content);
    }

    /// <summary>The platform part: builds and shows the dialogs themselves.</summary>
    public interface IDialogFragmentService
    {
        /// <summary>Completes with the button pressed, or Fail when the dialog is dismissed (only a non-modal one can be).</summary>
        Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle, string negativeButtonTitle, bool isModal, IPublicCancellationToken cancellationToken);

        Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken cancellationToken);
    }

    /// <summary>Lets dialogs wait while something (e.g. the start) holds them back.</summary>
    public interface IDialogPostponeService
    {
        Task PostponeFinished();
    }

    /// <summary>Holds dialogs back until <see cref="Resume"/> after a <see cref="Postpone"/>; not postponed at first.</summary>
    [Export(typeof(IDialogPostponeService), typeof(DialogPostponeService))]
    public sealed class DialogPostponeService : IDialogPostponeService
    {
        private TaskCompletionSource<bool> _finished = Completed();

        private static TaskCompletionSource<bool> Completed()
        {
            var source = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            source.SetResult(true);
            return source;
        }

        public Task PostponeFinished() => _finished.Task;

        public void Postpone()
        {
            if (_finished.Task.IsCompleted)
                _finished = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        public void Resume() => _finished.TrySetResult(true);
    }

    /// <summary>What a text prompt shows and which texts its OK accepts.</summary>
    public sealed class InputDialogOptions
    {
        public string Title { get; set; }
        public string OkButton { get; set; }
        public string CancelButton { get; set; }
        public string DefaultInputText { get; set; }
        public IInputValidator Validator { get; set; }
    }

    public interface IInputValidator
    {
        /// <summary>Null when the value is valid.</summary>
        string GetErrorMessage(string value);
    }

    /// <summary>The alert dialogs in terms of <see cref="IDialogFragmentService.ShowDialogAsync"/>.</summary>
    public abstract class DialogServiceBase
    {
        private static readonly ILogger DialogLogger = LoggerFactory.GetClassLogger(nameof(DialogServiceBase));
        private readonly Lazy<IDialogFragmentService> _dialogFragmentService;

        protected DialogServiceBase(Lazy<IDialogFragmentService> dialogFragmentService)
        {
            _dialogFragmentService = dialogFragmentService;
        }

        public virtual Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle = null, string negativeButtonTitle = null) =>
            _dialogFragmentService.Value.ShowDialogAsync(title, content, positiveButtonTitle, negativeButtonTitle, false, PublicCancellationToken.None);

        public Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken) =>
            _dialogFragmentService.Value.ShowDialogAsync(title, content, button, null, false, cancellationToken);

        public Task<DialogResult<bool>> ShowModalConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken) =>
            ToConfirmation(_dialogFragmentService.Value.ShowDialogAsync(title, content, okButton, cancelButton, true, cancellationToken));

        // No navigation lock exists in this build: shown as a plain modal confirmation.
        public Task<DialogResult<bool>> ShowModalConfirmationWithNavigationLockAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken) =>
            ShowModalConfirmationAsync(title, content, okButton, cancelButton, cancellationToken);

        public Task<DialogResult<bool>> ShowConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken) =>
            ToConfirmation(_dialogFragmentService.Value.ShowDialogAsync(title, content, okButton, cancelButton, false, cancellationToken));

        public Task ShowPriceAlertAsync(string title, string content) => ShowDialogAsync(title, content, LocalizedStrings.MobileStrings.OK);

        /// <summary>Logs a dialog being shown (by the platform's dialog methods).</summary>
        protected static void Log(string dialogName, string title) => DialogLogger.Info($"{dialogName}: {title}");

        private static async Task<DialogResult<bool>> ToConfirmation(Task<DialogResult<DialogButton>> dialog)
        {
            var result = await dialog;
            return result.IsSuccess ? DialogResult.Success(result.Value == DialogButton.Positive) : DialogResult.Fail<bool>();
        }
    }
}
