/*
 * Loads a file shared from another app by its content URI. It parses the URI, finds a display
 * name, reads all the bytes through the content resolver, and wraps them in a file object. Each
 * successful load is also stored in a single-use cache keyed by the URI string. The next request
 * for that URI is served from memory and removes the entry, and a third request reads from the
 * resolver again. Any failure along the way is logged and returns null rather than throwing. The
 * name comes from the resolver's display-name column; if that fails, the last path segment of the
 * URI is used, with an extension taken from the MIME type.
 */
using Android.Content;
using Core.Framework.Extension.Extensions;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services.Files;
using Mobile.Droid.miriNex.Services;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidSharedAttachmentReader : ISharedAttachmentReader
    {
        private readonly ContentResolver _contentResolver;
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;
        /// <summary>
        /// Entries last only until they are read once; see GetFromCache.
        /// </summary>
        private readonly Dictionary<string, IFile> _singleUseCache = new Dictionary<string, IFile>();
        private static readonly Core.Framework.Extension.Application.Instrumentation.Log.ILogger _logger = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory.GetClassLogger("DroidSharedAttachmentReader");

        public DroidSharedAttachmentReader(IDroidApplication droidApplication, IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
            _contentResolver = droidApplication.ContentResolver;
        }

        public IFile GetFile(string uri)
        {
            // Example with two calls for the same URI: the first misses the cache, reads from the
            // resolver and caches the result; the second returns the cached file and removes that
            // entry.
            return GetFromCache(uri) ?? GetFromContentResolver(uri);
        }

        private IFile GetFromCache(string uri)
        {
            IFile file;

            if (_singleUseCache.TryGetValue(uri, out file))
            {
                // Always remove from cache
                _singleUseCache.Remove(uri);
            }

            // The result is null when the URI was not cached, which sends GetFile on to the
            // resolver.
            return file;
        }

        private IFile GetFromContentResolver(string uri)
        {
            // Each step throws on failure, so this single catch turns any problem into a logged
            // null result.
            try
            {
                var parsedUri = ParseUri(uri);
                var fileName = GetFileName(parsedUri);
                var fileData = GetFileData(parsedUri);
                var file = CreateFile(fileName, fileData);

                // Only successful loads are cached; a failed load leaves no entry, so a retry
                // queries the resolver again.
                AddToCache(uri, file);

                return file;
            }
            catch (System.Exception exception)
            {
                _logger.Warn(exception, $"Exception on load file by uri: [{uri}]");
                _logger.Error("Could not load a file for sharing from other apps");

                return null;
            }
        }

        private Android.Net.Uri ParseUri(string uri)
        {
            var parsedUri = Android.Net.Uri.Parse(uri);

            if (parsedUri == null)
            {
                throw new System.Exception("Could not parse uri");
            }

            return parsedUri;
        }

        private string GetFileName(Android.Net.Uri uri)
        {
            try
            {
                // The resolver's display name is preferred. The URI path is used only when this
                // query throws.
                return GetFileNameWithContentResolver(uri);
            }
            catch (System.Exception)
            {
                _logger.Info($"CTXM-9019 Could not get file name with contentResolver, will try to extract name from uri");

                var fileNameFormUri = GetFileNameFromUri(uri);
                if (fileNameFormUri.HasChars())
                {
                    return fileNameFormUri;
                }

                // if could not get file name from uri - throw and catch higher when getting file data
                throw;
            }
        }

        private string GetFileNameWithContentResolver(Android.Net.Uri uri)
        {
            Android.Database.ICursor cursor = null;

            try
            {
                // The projection asks for the display-name column only. The finally block closes
                // the cursor whether or not a name is found.
                cursor = _contentResolver.Query(uri, new string[] {Android.Provider.MediaStore.MediaColumns.DisplayName}, null, null, null);

                if (cursor == null)
                {
                    throw new System.Exception("Could not query cursor");
                }

                var column = cursor.GetColumnIndex(Android.Provider.MediaStore.MediaColumns.DisplayName);

                // Only the first row is read. An empty result or a null name counts as failure, so
                // the caller falls back to the URI path.
                if (cursor.MoveToFirst())
                {
                    var fileName = cursor.GetString(column);

                    if (fileName == null)
                    {
                        throw new System.Exception("Could not get file name from cursor");
                    }

                    return fileName;
                }
                else
                {
                    throw new System.Exception("Could not get file name from cursor");
                }
            }
            finally
            {
                cursor?.Close();
            }
        }

        private string GetFileNameFromUri(Android.Net.Uri uri)
        {
            if (uri.Path == null)
            {
                return null;
            }

            // The Java File object is used only to split off the last path segment; nothing is
            // read from disk.
            using (var file = new Java.IO.File(uri.Path))
            {
                var fileName = file.Name;

                if (fileName.HasChars())
                {
                    // CTXM-9019
                    // Sometimes HandleIntent fileName does not have extension
                    // In that case we need to extract it from the mime type that comes from content resolver
                    var extension = GetExtensionFromUri(uri);

                    // Example: if the path ends in "photo" and the MIME service returns "jpg", the
                    // name becomes "photo.jpg". A name that already ends with the extension is
                    // left unchanged.
                    if (extension.HasChars() && !fileName.EndsWith(extension))
                    {
                        fileName = $"{fileName}.{extension}";

                        _logger.Info($"HandleIntent fileName: {fileName}");
                    }

                    return fileName;
                }
            }

            return null;
        }

        private string GetExtensionFromUri(Android.Net.Uri uri)
        {
            // Without a MIME type there is no extension, and the name is returned as it came from
            // the path.
            var mimeType = _mimeTypeDetectionService.GetMimeTypeFromUri(uri);
            if (!mimeType.HasChars())
            {
                return null;
            }

            return _mimeTypeDetectionService.GetExtensionFromMimeType(mimeType);
        }

        private byte[] GetFileData(Android.Net.Uri uri)
        {
            using (var inputStream = _contentResolver.OpenInputStream(uri))
            {
                if (inputStream == null)
                {
                    throw new System.Exception("Could not open input stream");
                }

                using (var memoryStream = new System.IO.MemoryStream())
                {
                    // Copies the whole stream into memory, so the file object holds every byte of
                    // the shared content at once.
                    inputStream.CopyTo(memoryStream);

                    return memoryStream.ToArray();
                }
            }
        }

        private static Common.Domain.Services.Files.File CreateFile(string fileName, byte[] fileData)
        {
            return new Common.Domain.Services.Files.File(fileName, fileData);
        }

        private void AddToCache(string uri, IFile file)
        {
            _singleUseCache.Add(uri, file);
        }
    }
}
