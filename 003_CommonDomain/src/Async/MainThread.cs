/*
 * Holds a process-wide task factory that can be set once. TaskFactory stays null until Initialize
 * runs, and a second call throws InvalidOperationException.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public static class MainThread
    {
        public static TaskFactory TaskFactory { get; private set; }

        public static void Initialize(TaskFactory taskFactory)
        {
            if (TaskFactory != null)
                throw new InvalidOperationException("Already initialized");

            TaskFactory = taskFactory;
        }
    }
}
