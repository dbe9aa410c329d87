using System;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
    /// <summary>
    /// The main activity's state, kept on the UI thread: active between start and stop, paused between pause and resume.
    /// </summary>
    public interface IMainActivityUIThreadApplicationState : IApplicationState, IDisposable
    {
        bool IsPaused { get; }
    }
}
