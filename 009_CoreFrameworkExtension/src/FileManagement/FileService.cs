/*
 * Wraps System.IO file, directory and GZip operations behind IFileService. The Try methods run
 * their work through SafeExecute, which discards every exception, so callers get no signal of
 * failure; the other methods let exceptions from System.IO propagate. Creating a directory first
 * removes a file that has the same path.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.FileManagement
{
    public class FileService : IFileService
    {
        public bool DirectoryExists(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        /// <summary>
        /// Not wrapped in SafeExecute, so failures to delete a blocking file or to create the
        /// directory reach the caller.
        /// </summary>
        public void EnsureDirectoryExists(string directoryFullName)
        {
            if (!DirectoryExists(directoryFullName)) CreateDirectory(directoryFullName);
        }

        public void TryDeleteDirectory(string directoryFullName)
        {
            // Deletes recursively; if deletion fails, the directory may remain, partly emptied.
            if (DirectoryExists(directoryFullName)) SafeExecute(() => Directory.Delete(directoryFullName, true));
        }

        public void TryCleanDirectory(string directoryFullName)
        {
            // Delete and create run in separate SafeExecute calls, so a failed delete still
            // attempts the create, possibly leaving the old content in place.
            SafeExecute(() =>
            {
                if (DirectoryExists(directoryFullName)) Directory.Delete(directoryFullName, true);
            });

            SafeExecute(() => Directory.CreateDirectory(directoryFullName));
        }

        public void TryDeleteFile(string fullName)
        {
            // File.Delete does not throw for a missing file, and any other error is swallowed
            // here.
            SafeExecute(() => File.Delete(fullName));
        }

        public bool FileExists(string fullFilePath)
        {
            return File.Exists(fullFilePath);
        }

        public byte[] ReadAllBytes(string fullFileName)
        {
            return File.ReadAllBytes(fullFileName);
        }

        public Task<byte[]> ReadAllBytesAsync(string path) => File.ReadAllBytesAsync(path);

        public Task WriteAllBytesAsync(string fullFileName, byte[] bytes, CancellationToken cancellationToken = default) => File.WriteAllBytesAsync(fullFileName, bytes, cancellationToken);

        public Stream OpenRead(string fullFileName)
        {
            return File.OpenRead(fullFileName);
        }

        /// <summary>
        /// File.Create overwrites an existing file; the GZipStream owns the FileStream, so
        /// disposing the returned stream closes the file.
        /// </summary>
        public Stream CreateGZip(string fileName) => new GZipStream(File.Create(fileName), CompressionMode.Compress);

        public Stream OpenReadGZip(string fullFileName) => new GZipStream(OpenRead(fullFileName), CompressionMode.Decompress);

        public Task<string> ReadAllTextAsync(string fullPath, CancellationToken cancellationToken) => File.ReadAllTextAsync(fullPath, cancellationToken);

        public string EncodeFileName(string fileName)
        {
            // A string is a sequence of chars, so Except("\0") removes the NUL character from the
            // set and it is never encoded.
            var invalidFileNameCharacters = Path.GetInvalidFileNameChars().Except("\0");

            // Each other invalid character becomes % plus its code as three decimal digits, e.g.
            // ':' (58) becomes "%058" where ':' is invalid.
            foreach (var c in invalidFileNameCharacters) fileName = fileName.Replace(c.ToString(), $"%{(byte)c:D3}");

            return fileName;
        }

        private static void CreateDirectory(string directoryFullName)
        {
            if (File.Exists(directoryFullName)) File.Delete(directoryFullName);

            Directory.CreateDirectory(directoryFullName);
        }

        /// <summary>
        /// Runs the action and discards any exception it throws.
        /// </summary>
        private static void SafeExecute(Action actionToExecute)
        {
            try
            {
                actionToExecute();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Same as the Action overload for calls that return a value, such as
        /// Directory.CreateDirectory; the value is discarded.
        /// </summary>
        private static void SafeExecute<T>(Func<T> funcToExecute)
        {
            try
            {
                funcToExecute();
            }
            catch
            {
                // ignored
            }
        }
    }
}
