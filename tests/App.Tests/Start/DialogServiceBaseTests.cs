/*
 * Checks how the dialog service base turns the button a fragment dialog reports into a boolean
 * confirmation. A fake fragment service returns whatever answer the test sets and records whether
 * the last dialog was modal. A minimal subclass hands that fake to the base through a Lazy. Three
 * calls in order cover OK, Cancel on the modal variant, and a failed result.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Services.Dialogs;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>A confirmation is Success(true) on OK, Success(false) on Cancel and Fail when the dialog is dismissed.</summary>
    public class DialogServiceBaseTests
    {
        sealed class Fragments : IDialogFragmentService
        {
            /// <summary>
            /// Returned unchanged for every dialog, so the test changes it between calls.
            /// </summary>
            public DialogResult<DialogButton> Answer;
            public bool LastModal;
            public Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positive, string negative, bool isModal, IPublicCancellationToken token)
            {
                LastModal = isModal;
                return Task.FromResult(Answer);
            }
            public Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken token) => throw new NotSupportedException();
        }

        sealed class Service : DialogServiceBase
        {
            /// <summary>
            /// The base takes its fragment service as a Lazy, so the fake is wrapped in one.
            /// </summary>
            public Service(Fragments f) : base(new Lazy<IDialogFragmentService>(f)) { }
        }

        [Fact]
        public async Task ConfirmationMapsTheButtonPressed()
        {
            var fragments = new Fragments { Answer = DialogResult.Success(DialogButton.Positive) };
            var service = new Service(fragments);
            Assert.True((await service.ShowConfirmationAsync("t", "c", "OK", "Cancel", PublicCancellationToken.None)).Value);
            // The plain confirmation asks for a dialog that is not modal.
            Assert.False(fragments.LastModal);
            fragments.Answer = DialogResult.Success(DialogButton.Negative);
            var cancelled = await service.ShowModalConfirmationAsync("t", "c", "OK", "Cancel", PublicCancellationToken.None);
            // Cancel still succeeds, with false as its value, and the modal variant passes isModal
            // as true.
            Assert.True(cancelled.IsSuccess && !cancelled.Value && fragments.LastModal);
            fragments.Answer = DialogResult.Fail<DialogButton>();
            // A failed dialog result comes back as a failed confirmation.
            Assert.False((await service.ShowConfirmationAsync("t", "c", "OK", "Cancel", PublicCancellationToken.None)).IsSuccess);
        }
    }
}
