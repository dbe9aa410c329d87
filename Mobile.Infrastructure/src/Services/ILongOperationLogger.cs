namespace Mobile.Infrastructure.Services
{
    /// <summary>
    /// Logs operations that take long.
    /// </summary>
    public interface ILongOperationLogger
    {
    }
}
