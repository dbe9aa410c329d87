using System.IO;
using Android.Webkit;
using Mobile.Droid.miriNex.Infrastructure;

namespace Mobile.Droid.miriNex.Services
{
    /// <summary>
    /// MIME types from Android's type map (by file extension) and, for content URIs, from the
    /// content resolver that holds the content.
    /// </summary>
    public class MimeTypeDetectionService : IMimeTypeDetectionService
    {
        private readonly IDroidApplication _droidApplication;

        public MimeTypeDetectionService(IDroidApplication droidApplication)
        {
            _droidApplication = droidApplication;
        }

        /// <summary>
        /// Null when the name has no extension or the extension is unknown.
        /// </summary>
        public string GetMimeTypeFromFileName(string fileName)
        {
            var extension = Path.GetExtension(fileName)?.TrimStart('.').ToLowerInvariant();
            return string.IsNullOrEmpty(extension) ? null : MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
        }

        public string GetExtensionFromMimeType(string mimeType)
        {
            return MimeTypeMap.Singleton.GetExtensionFromMimeType(mimeType);
        }

        public string GetMimeTypeFromUri(Android.Net.Uri uri)
        {
            return _droidApplication.ContentResolver.GetType(uri) ?? GetMimeTypeFromFileName(uri.LastPathSegment);
        }
    }
}
