/*
 * Saves, checks and reads files in the shared Downloads collection through the application's
 * ContentResolver. Saving inserts a MediaStore row named by the file name and MIME type, then
 * writes the bytes through that row's output stream. The row's URI string is what callers later
 * pass to the availability check and the content read. Each method returns null or false when the
 * resolver yields no URI or stream, and the availability check does the same when it gets no
 * cursor.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Common.Domain.Services;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.Infrastructure.Chat.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class MediaStoreDownloadsCollectionService : IMediaStoreDownloadsCollectionService
    {
        private readonly ContentResolver _contentResolver;
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;

        public MediaStoreDownloadsCollectionService(
            IDroidApplication droidApplication, 
            IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
            _contentResolver = droidApplication.ContentResolver;
        }

        public async Task<string?> AddFile(string fileName, byte[] bytes)
        {
            ContentValues? contentValues = SetContentValues(fileName);
            var downloadUri = MediaStore.Downloads.ExternalContentUri;
            // Insert returns null when no row is created, and then no bytes are written.
            var newUri = _contentResolver.Insert(downloadUri, contentValues);

            if (newUri is null)
            {
                return null;
            }

            await using var stream = _contentResolver.OpenOutputStream(newUri);

            if (stream is null)
            {
                return null;
            }

            await stream.WriteAsync(bytes, 0, bytes.Length);
            return newUri.ToString();
        }

        public bool IsUriAvailable(string uri)
        {
            var parsedUri = Uri.Parse(uri);
            if (parsedUri is null)
            {
                return false;
            }

            // A URI counts as available only when the query returns a cursor with at least one
            // row.
            var cursor = _contentResolver.Query(parsedUri, null, null, null);
            return cursor is not null && cursor.Count > 0;
        }

        public async Task<byte[]?> GetContent(string uri)
        {
            var parsedUri = Uri.Parse(uri);
            if (parsedUri is null)
            {
                return null;
            }

            await using var outputStream = _contentResolver.OpenInputStream(parsedUri);
            if (outputStream is null)
            {
                return null;
            }

            // The whole stream is buffered in memory, so the file's size bounds the memory used.
            await using var memoryStream = new MemoryStream();
            await outputStream.CopyToAsync(memoryStream);
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Builds the row that MediaStore stores for a new download; the detection service derives
        /// the MIME type from the file name.
        /// </summary>
        ContentValues SetContentValues(string fileName)
        {
            string? mimeType = _mimeTypeDetectionService.GetMimeTypeFromFileName(fileName);
            
            var values = new ContentValues();
            values.Put(MediaStore.IMediaColumns.DisplayName, fileName);
            values.Put(MediaStore.IMediaColumns.MimeType, mimeType);

            return values;
        }
    }
}
