/*
 * Starts another app to choose a chat attachment and turns its activity result into an IFile. Pick
 * builds the intent, registers this object as a one-time handler to get a request code, and
 * returns the task of a TaskCompletionSource kept in _pending. OnActivityResult completes that
 * source with the file read from the returned content URI. Only one pick is outstanding at a time,
 * because a new Pick first completes the previous one with null.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Provider;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services.Files;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    /// <summary>
    /// Picks the file of a chat attachment in another app (the camera, the gallery, the files) and reads the content
    /// link it returns; a cancelled pick, or a newer one, gives none.
    /// </summary>
    public class DroidChatAttachmentFilePicker : IChatAttachmentFilePicker, IActivityResultsHandler
    {
        private readonly IActivityResultsService _activityResultsService;
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        private readonly ISharedAttachmentReader _reader;
        /// <summary>
        /// Holds the source of the latest pick and is never cleared, so a second result for it is
        /// ignored by TrySetResult.
        /// </summary>
        private TaskCompletionSource<IFile> _pending;

        public DroidChatAttachmentFilePicker(IActivityResultsService activityResultsService, IUIThreadMainActivityProvider mainActivityProvider,
            ISharedAttachmentReader reader)
        {
            _activityResultsService = activityResultsService;
            _mainActivityProvider = mainActivityProvider;
            _reader = reader;
        }

        public Task<IFile> Pick(ChatAttachmentSource source)
        {
            // Ends an earlier unanswered pick with null so that its caller is not left waiting
            // once _pending is replaced.
            _pending?.TrySetResult(null);
            var activity = _mainActivityProvider.MainActivity;
            if (activity == null)
                return Task.FromResult<IFile>(null);

            var intent = source == ChatAttachmentSource.Camera
                ? new Intent(MediaStore.ActionImageCapture)
                : new Intent(Intent.ActionGetContent).AddCategory(Intent.CategoryOpenable).SetType(source == ChatAttachmentSource.Gallery ? "image/*" : "*/*");
            // The local copy keeps the returned task tied to this pick even if a later Pick
            // replaces _pending.
            var pending = _pending = new TaskCompletionSource<IFile>();
            activity.StartActivityForResult(intent, _activityResultsService.RegisterOneTimeHandler(this));
            return pending.Task;
        }

        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // A result that is not Ok, or that carries no data URI, gives null without calling the
            // reader.
            var uri = resultCode == Result.Ok ? data?.Data?.ToString() : null;
            _pending?.TrySetResult(uri == null ? null : _reader.GetFile(uri));
        }
    }
}
