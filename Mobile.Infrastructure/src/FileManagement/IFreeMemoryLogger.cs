namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Describes the free storage space in one log line.
    /// </summary>
    public interface IFreeMemoryLogger
    {
        string FormatForLog();
    }
}
