/*
 * Runs a Func<T> in the thread pool and exposes its outcome through an IPromise of
 * BackgroundPromiseResult<T>.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Framework;

namespace Common.Domain.Promises
{
    public interface IBackgroundPromiseExecutor
    {
        IPromise<BackgroundPromiseResult<T>> ExecuteInThreadPool<T>(Func<T> action);
    }
}
