using Core.Framework.Extension.FileManagement;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Files on Android: the app's own storage is a plain file system to .NET, so the framework's file service serves it.
    /// </summary>
    public class DroidFileService : FileService
    {
    }
}
