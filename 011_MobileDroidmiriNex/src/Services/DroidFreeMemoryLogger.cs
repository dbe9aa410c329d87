/*
 * Builds a one-line summary for a log: free and total bytes on the volume that holds the app data
 * directory, plus the state of external storage.
 */
using System;
using Android.OS;
using Mobile.Infrastructure.FileManagement;
using Environment = Android.OS.Environment;
namespace Mobile.Droid.miriNex.Services;
public class DroidFreeMemoryLogger : IFreeMemoryLogger
{
    private readonly IAppDataDirectoryProvider _appDataFolderPathService;

    public DroidFreeMemoryLogger(IAppDataDirectoryProvider appDataFolderPathService)
    {
        _appDataFolderPathService = appDataFolderPathService;
    }

    public string FormatForLog()
    {
        // Any failure, such as StatFs rejecting the path, becomes a message that contains the
        // exception, so callers get a string back instead of an exception.
        try
        {
            var statFs = new StatFs(_appDataFolderPathService.AppDataDirectory);

            return "Application data memory: "
                + $"available bytes = {statFs.AvailableBytes}, "
                + $"totalBytes={statFs.TotalBytes}; "
                + "External memory state: " + Environment.ExternalStorageState + ", "
                + $"emulated = {Environment.IsExternalStorageEmulated}, "
                + $"removable = {Environment.IsExternalStorageRemovable}";
        }
        catch (Exception e)
        {
            return $"Failed to get information about application free memory space: {e}";
        }
    }
}
