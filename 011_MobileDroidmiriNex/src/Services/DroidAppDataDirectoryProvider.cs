/*
 * Supplies the app data and cache directory paths, each computed on first read and kept in static
 * Lazy fields shared by all instances.
 */
using System;
using Android.App;
using Mobile.Infrastructure.FileManagement;
using Xamarin.Essentials;
namespace Mobile.Droid.miriNex.Services;
public sealed class DroidAppDataDirectoryProvider : IAppDataDirectoryProvider
{
    private static readonly Lazy<string> _appDataDirectoryLazy = new(GetAppDataDirectory);
    private static readonly Lazy<string> _cacheDirectoryLazy = new(GetCacheDirectory);

    public string AppDataDirectory => _appDataDirectoryLazy.Value;

    public string CacheDirectory => _cacheDirectoryLazy.Value;

    /// <summary>
    /// Falls back to the Xamarin.Essentials path when the Android context returns no directory.
    /// </summary>
    private static string GetAppDataDirectory() => Application.Context.FilesDir?.AbsolutePath ?? FileSystem.AppDataDirectory;

    private static string GetCacheDirectory() => Application.Context.CacheDir?.AbsolutePath ?? FileSystem.CacheDirectory;
}
