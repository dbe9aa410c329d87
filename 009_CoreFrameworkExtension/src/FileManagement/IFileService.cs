/*
 * Declares the file system operations the framework depends on: existence checks, directory
 * creation, deletion and cleanup, byte and text reads, async byte writes, plain and GZip streams,
 * and file name encoding. Per its summary, the Try methods report no errors, so callers that must
 * know the outcome can check DirectoryExists or FileExists afterwards.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.FileManagement
{
    /// <summary>
    /// File system access; the Try methods swallow errors.
    /// </summary>
    public interface IFileService
    {
        bool DirectoryExists(string directoryPath);
        void EnsureDirectoryExists(string directoryFullName);
        void TryDeleteDirectory(string directoryFullName);
        void TryCleanDirectory(string directoryFullName);
        void TryDeleteFile(string fullName);
        bool FileExists(string fullFilePath);
        byte[] ReadAllBytes(string fullFileName);
        Task<byte[]> ReadAllBytesAsync(string path);
        Task WriteAllBytesAsync(string fullFileName, byte[] bytes, CancellationToken cancellationToken = default);
        Stream OpenRead(string fullFileName);
        Stream CreateGZip(string fileName);
        Stream OpenReadGZip(string fullFileName);
        Task<string> ReadAllTextAsync(string fullPath, CancellationToken cancellationToken);
        string EncodeFileName(string fileName);
    }
}
