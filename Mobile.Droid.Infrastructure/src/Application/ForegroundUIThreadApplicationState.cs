using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// Follows the application lifecycle on the UI thread: active from EnterForeground to EnterBackground.
    /// </summary>
    public class ForegroundUIThreadApplicationState : ApplicationStateBase, IForegroundUIThreadApplicationState
    {
        public ForegroundUIThreadApplicationState(IApplicationLifecycleUIThreadEventsSource applicationLifecycleUIThreadEventsSource)
        {
            applicationLifecycleUIThreadEventsSource.EnterForeground += () => IsActive = true;
            applicationLifecycleUIThreadEventsSource.EnterBackground += () => IsActive = false;
        }
    }
}
