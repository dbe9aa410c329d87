using System;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// The app comes to the foreground (its first activity starts) or goes to the background (its
    /// last activity stops); raised on the main thread.
    /// </summary>
    public interface IApplicationLifecycleEventsSource
    {
        event Action EnterForeground;

        event Action EnterBackground;
    }
}
