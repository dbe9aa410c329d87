using System;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// The same transitions as <see cref="IApplicationLifecycleEventsSource"/>, raised on the UI thread
    /// while the platform's lifecycle callback runs.
    /// </summary>
    public interface IApplicationLifecycleUIThreadEventsSource
    {
        event Action EnterForeground;

        event Action EnterBackground;
    }
}
