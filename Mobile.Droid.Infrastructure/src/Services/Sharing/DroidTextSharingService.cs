using AndroidApplication = Android.App.Application;
using Android.Content;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.Infrastructure.Services.Sharing
{
    /// <summary>
    /// Passes a text on the Android way: the system's share sheet (a chooser over ACTION_SEND) or the clipboard.
    /// </summary>
    public class DroidTextSharingService : IShareTextService, ICopyTextToClipboardService, ICopyShareService
    {
        public void Share(string text)
        {
            var send = new Intent(Intent.ActionSend).SetType("text/plain").PutExtra(Intent.ExtraText, text);
            AndroidApplication.Context.StartActivity(Intent.CreateChooser(send, null).AddFlags(ActivityFlags.NewTask));
        }

        public void CopyToClipboard(string text)
        {
            var clipboard = (ClipboardManager)AndroidApplication.Context.GetSystemService(Context.ClipboardService);
            clipboard.PrimaryClip = ClipData.NewPlainText(string.Empty, text);
        }
    }
}
