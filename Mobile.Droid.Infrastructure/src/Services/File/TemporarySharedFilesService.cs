using System.IO;
using System.Threading.Tasks;
using Mobile.Droid.Infrastructure.Services.FileProvider;

namespace Mobile.Droid.Infrastructure.Services.File
{
    /// <summary>
    /// Writes files that the app hands to other apps; returns the content link they can open.
    /// </summary>
    public interface ITemporarySharedFilesService
    {
        Task<string> CreateTemporaryFile(string fileName, byte[] bytes, bool overwrite);
    }

    /// <summary>
    /// The files go to the "shared" folder of the app's cache (the file provider's path); a file of the same name is
    /// replaced when overwrite is set, else the new one gets a numbered name.
    /// </summary>
    public class TemporarySharedFilesService : ITemporarySharedFilesService
    {
        private readonly IFileProviderWrapper _fileProviderWrapper;

        public TemporarySharedFilesService(IFileProviderWrapper fileProviderWrapper)
        {
            _fileProviderWrapper = fileProviderWrapper;
        }

        public async Task<string> CreateTemporaryFile(string fileName, byte[] bytes, bool overwrite)
        {
            var folder = Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, "shared");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, fileName);
            for (var i = 1; !overwrite && System.IO.File.Exists(path); i++)
                path = Path.Combine(folder, $"{Path.GetFileNameWithoutExtension(fileName)} ({i}){Path.GetExtension(fileName)}");
            await System.IO.File.WriteAllBytesAsync(path, bytes);
            return _fileProviderWrapper.GetUriForFile(path);
        }
    }
}
