using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    /// <summary>
    /// Active once the first activity of the process has been created.
    /// </summary>
    public interface IAliveApplicationState : IApplicationState
    {
    }
}
