namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Where the app keeps its private files and its cache.
    /// </summary>
    public interface IAppDataDirectoryProvider
    {
        string AppDataDirectory { get; }

        string CacheDirectory { get; }
    }
}
