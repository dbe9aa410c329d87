/*
 * Cancellation exception for a cancelled awaited promise, catchable as OperationCanceledException.
 */
using System;

namespace Common.Domain.Promises
{
    public class PromiseCancelledException : OperationCanceledException
    {
        public PromiseCancelledException() : base("A promise was cancelled.")
        {
        }
    }
}
