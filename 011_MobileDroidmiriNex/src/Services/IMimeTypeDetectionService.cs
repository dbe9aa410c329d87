/*
 * Converts between file names, URIs, extensions and MIME types.
 */
namespace Mobile.Droid.miriNex.Services
{
	public interface IMimeTypeDetectionService
	{
		string GetMimeTypeFromFileName(string fileName);

		string GetExtensionFromMimeType(string mimeType);

		string GetMimeTypeFromUri(Android.Net.Uri uri);
	}
}
