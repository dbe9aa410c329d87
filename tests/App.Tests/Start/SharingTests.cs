/*
 * Copies a text through the Android sharing service and reads it back from the system clipboard of
 * the application context. An application object is created when none exists yet. Runs in the
 * process-wide state collection because the clipboard is shared.
 */
using Android.Content;
using Mobile.Droid.Infrastructure.Services.Sharing;
using Xunit;

namespace App.Tests.Start
{
    [Collection("Process-wide state")]
    public class SharingTests
    {
        [Fact]
        public void A_copied_text_is_the_devices_clipboard_text()
        {
            var app = Android.App.Application.Context ?? new Android.App.Application();

            new DroidTextSharingService().CopyToClipboard("https://example.org/strategy/7");

            var clipboard = (ClipboardManager)app.GetSystemService(Context.ClipboardService);
            Assert.Equal("https://example.org/strategy/7", clipboard.PrimaryClip.Text);
        }
    }
}
