namespace Mobile.Droid.Infrastructure.Services.FileProvider
{
    /// <summary>
    /// The content URI under which the app's file provider shares a local file with other apps.
    /// </summary>
    public interface IFileProviderWrapper
    {
        string GetUriForFile(string filePath);
    }
}
