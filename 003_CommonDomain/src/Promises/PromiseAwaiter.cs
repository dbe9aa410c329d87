/*
 * Awaiter that bridges an IPromise to C# await: the compiler checks IsCompleted, registers a
 * continuation through OnCompleted when needed, and finally calls GetResult. For a completed
 * Promise<T> the constructor reads the result directly; otherwise it subscribes to both Completed
 * and Cancelled. Either event marks the awaiter completed and runs the queued continuations on the
 * thread that raised the event.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Promises
{
    public class PromiseAwaiter<T> : System.Runtime.CompilerServices.INotifyCompletion where T : PromiseResult
    {
        private bool _isCancelled;
        private readonly LinkedList<Action> _continuations = new LinkedList<Action>();
        private T _result;

        public PromiseAwaiter(IPromise<T> promise)
        {
            if (promise is Promise<T> promiseValue && promiseValue.TryGetResult(out _result))
            {
                IsCompleted = true;
                return;
            }

            promise.Completed += OnPromiseCompleted;
            promise.Cancelled += OnPromiseCancelled;
        }

        public bool IsCompleted { get; private set; }

        public void OnCompleted(Action continuation)
        {
            // A continuation that arrives after completion runs inline on the caller's thread.
            if (IsCompleted)
            {
                continuation();
            }
            else
            {
                _continuations.AddLast(continuation);
            }
        }

        private void OnPromiseCancelled()
        {
            _isCancelled = true;
            NotifyCompleted();
        }

        private void OnPromiseCompleted(T obj)
        {
            _result = obj;
            NotifyCompleted();
        }

        private void NotifyCompleted()
        {
            IsCompleted = true;

            foreach (var continuation in _continuations)
            {
                continuation();
            }

            _continuations.Clear();
        }

        public T GetResult()
        {
            if (_isCancelled)
            {
                // Cancellation surfaces as PromiseCancelledException, which HandleCancellation can
                // turn into a null result.
                throw new PromiseCancelledException();
            }

            if (_result == null)
            {
                throw new InvalidOperationException("Can not synchronously obtain result of uncompleted promise");
            }

            return _result;
        }
    }
}
