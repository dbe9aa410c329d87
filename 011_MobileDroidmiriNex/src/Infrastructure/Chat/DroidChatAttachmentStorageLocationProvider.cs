/*
 * Exposes the absolute path of the public Downloads directory, read once at construction; it stays
 * null when Android returns no directory.
 */
using Android.OS;
using Common.Domain.Chat.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidChatAttachmentStorageLocationProvider : IChatAttachmentStorageLocationProvider
    {
        public DroidChatAttachmentStorageLocationProvider()
        {
            Location = Environment.GetExternalStoragePublicDirectory(Environment.DirectoryDownloads)?.AbsolutePath;
        }

        public string? Location { get; }
    }
}
