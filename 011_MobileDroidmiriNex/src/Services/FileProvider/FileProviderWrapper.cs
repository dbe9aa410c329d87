/*
 * Turns a file path into a content URI string through the AndroidX FileProvider whose authority is
 * the package name followed by ".fileprovider". GetUriForFile throws unless that provider is
 * declared and the path lies within its configured paths.
 */
using Android.App;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Services.FileProvider
{
    public class FileProviderWrapper : IFileProviderWrapper
    {
        public string GetUriForFile(string filePath)
        {
            var context = Application.Context;
            var fileProvider = $"{Android.App.Application.Context.PackageName}.fileprovider";
            return AndroidX.Core.Content.FileProvider.GetUriForFile(context, fileProvider, new Java.IO.File(filePath)).ToString();
        }
    }
}
