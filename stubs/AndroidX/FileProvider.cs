// Stand-in for AndroidX.Core's AndroidX.Core.Content.FileProvider: the content URI under which the app's provider
// (authority) shares a file, in the provider's form content://authority/<path>.
using Android.Content;

namespace AndroidX.Core.Content
{
	public class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
			Android.Net.Uri.Parse("content://" + authority + "/" + System.Uri.EscapeDataString(file.AbsolutePath.TrimStart('/')).Replace("%2F", "/"));
	}
}
