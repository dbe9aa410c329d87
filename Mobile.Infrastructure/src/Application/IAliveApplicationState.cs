namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Active once the first activity of the process has been created.
    /// </summary>
    public interface IAliveApplicationState : IApplicationState
    {
    }
}
