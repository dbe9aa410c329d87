// Stand-in for Xamarin.Essentials' FileSystem (Android): the app's private data and cache folders.
namespace Xamarin.Essentials
{
	public static class FileSystem
	{
		public static string AppDataDirectory => Android.App.Application.Context.FilesDir.AbsolutePath;
		public static string CacheDirectory => Android.App.Application.Context.CacheDir.AbsolutePath;
	}
}
