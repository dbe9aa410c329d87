/*
 * Runs a delegate on a background task scheduler and reports its outcome as a promise that is
 * completed on the main-thread scheduler. The Func overloads return the delegate's value in
 * BackgroundPromiseResult<T>.InnerResult, and the Action overloads report only success and
 * exception. The ExecuteInThreadPool methods just pick the thread-pool scheduler from
 * ITaskSchedulersProvider. Each call creates a new promise and attaches two complementary
 * continuations to the working task, so exactly one of them completes the promise. The container
 * exports a single shared instance.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;

namespace Common.Domain.Promises
{
    [Export(InstanceKind.Singleton, typeof(IBackgroundPromiseExecutor))]
    public class BackgroundPromiseExecutor : IBackgroundPromiseExecutor
    {
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public BackgroundPromiseExecutor(ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public IPromise<BackgroundPromiseResult<T>> ExecuteInThreadPool<T>(Func<T> action)
        {
            return ExecuteInSeparateThread(action, _taskSchedulersProvider.ThreadPool);
        }

        public IPromise<BackgroundPromiseResult> ExecuteInThreadPool(Action action)
        {
            return ExecuteInSeparateThread(action, _taskSchedulersProvider.ThreadPool);
        }

        public IPromise<BackgroundPromiseResult<T>> ExecuteInSeparateThread<T>(
            Func<T> action, TaskScheduler taskScheduler)
        {
            // The promise records the calling thread and logs an error if it is later completed on
            // another thread, so both continuations below are scheduled on the MainThread
            // scheduler rather than on the worker.
            var backgroundPromise = new Promise<BackgroundPromiseResult<T>>();

            var workingTask = _taskFactory.StartNew(action, System.Threading.CancellationToken.None, taskScheduler);
            // Success path: reading task.Result here cannot block or throw, because this
            // continuation runs only when the task ran to completion.
            workingTask.ContinueWith(task => backgroundPromise.RaiseCompleted(
                new BackgroundPromiseResult<T>(true, task.Result, null)),
                System.Threading.CancellationToken.None,
                TaskContinuationOptions.OnlyOnRanToCompletion,
                _taskSchedulersProvider.MainThread);

            workingTask.ContinueWith(task =>
                {
                    // Returning true for every inner exception makes Handle return without
                    // rethrowing, so the task's AggregateException travels on as data in a failed
                    // result instead of escaping the continuation.
                    task.Exception.Handle(exception =>
                    {
                        return true;
                    });
                    backgroundPromise.RaiseCompleted(
                        new BackgroundPromiseResult<T>(false, default(T), task.Exception));
                },
                System.Threading.CancellationToken.None,
                TaskContinuationOptions.NotOnRanToCompletion,
                _taskSchedulersProvider.MainThread);

            return backgroundPromise;
        }

        public IPromise<BackgroundPromiseResult> ExecuteInSeparateThread(Action action, TaskScheduler taskScheduler)
        {
            var backgroundPromise = new Promise<BackgroundPromiseResult>();

            var workingTask = _taskFactory.StartNew(action, System.Threading.CancellationToken.None, taskScheduler);
            workingTask.ContinueWith(task => backgroundPromise.RaiseCompleted(
                    new BackgroundPromiseResult(true, null)),
                System.Threading.CancellationToken.None,
                TaskContinuationOptions.OnlyOnRanToCompletion,
                _taskSchedulersProvider.MainThread);

            workingTask.ContinueWith(task =>
                {
                    task.Exception.Handle(exception =>
                    {
                        return true;
                    });
                    backgroundPromise.RaiseCompleted(
                        new BackgroundPromiseResult(false, task.Exception));
                },
                System.Threading.CancellationToken.None,
                TaskContinuationOptions.NotOnRanToCompletion,
                _taskSchedulersProvider.MainThread);

            return backgroundPromise;
        }
    }

    /// <summary>
    /// Outcome of a background run: Exception is null when succeed is true and holds the task's
    /// AggregateException otherwise.
    /// </summary>
    public class BackgroundPromiseResult : PromiseResult
    {
        public BackgroundPromiseResult(bool succeed, Exception exception) : base(succeed)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class BackgroundPromiseResult<T> : BackgroundPromiseResult
    {
        /// <summary>
        /// InnerResult is default(T) on failure, so callers must check Succeed before reading it.
        /// </summary>
        public BackgroundPromiseResult(bool succeed, T innerResult, Exception exception) : base(succeed, exception)
        {
            InnerResult = innerResult;
        }

        public T InnerResult { get; }
    }
}
