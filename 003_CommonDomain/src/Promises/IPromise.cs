/*
 * Promise contract with a Completed event that carries the TResult and a parameterless Cancelled
 * event.
 */
using System;

namespace Common.Domain.Promises
{
    public interface IPromise<out TResult>
    {
        event Action<TResult> Completed;
        event Action Cancelled;
    }
}
