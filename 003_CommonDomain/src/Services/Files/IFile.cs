/*
 * File with a name, byte data, a maximum size in bytes and whether that size was exceeded.
 */
namespace Common.Domain.Services.Files
{
    public interface IFile
    {
        bool IsMaxFileSizeExceeded { get; }
        string Name { get; }
        byte[] Data { get; }
        int MaxFileSizeInBytes { get; }
    }
}
