namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Follows the application lifecycle on the main thread: active from EnterForeground to EnterBackground.
    /// </summary>
    public class ForegroundApplicationState : ApplicationStateBase, IForegroundApplicationState
    {
        public ForegroundApplicationState(IApplicationLifecycleEventsSource applicationLifecycleEventsSource)
        {
            applicationLifecycleEventsSource.EnterForeground += () => IsActive = true;
            applicationLifecycleEventsSource.EnterBackground += () => IsActive = false;
        }
    }
}
