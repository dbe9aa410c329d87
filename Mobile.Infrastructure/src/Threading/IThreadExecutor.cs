using System;

namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Runs actions on one particular thread.
    /// </summary>
    public interface IThreadExecutor
    {
        void Execute(Action action);
    }
}
