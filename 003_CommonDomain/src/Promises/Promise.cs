/*
 * Single-assignment result holder with completion and cancellation listeners, bound to the thread
 * that created it. A promise is either completed once through RaiseCompleted with a non-null
 * result or cancelled through its CancellationToken, whichever happens first; after that the other
 * path does nothing. Listeners added before the outcome are queued, while those added afterwards
 * run at once or are ignored. Both lists are dropped once an outcome is reached. Completion or
 * cancellation from a thread other than the creator is logged as an error but still proceeds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Promises
{
    public class Promise<TResult> : IPromise<TResult>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("Promise");
        private readonly List<Action<TResult>> _completedEventListeners = new List<Action<TResult>>();
        private readonly List<Action> _cancelledEventListeners = new List<Action>();
        private readonly int _ownThreadId;
        /// <summary>
        /// Stays default when the token was already cancelled at construction and in the
        /// pre-completed constructor; Cleanup relies on that to skip disposal.
        /// </summary>
        private CancellationTokenRegistration _cancellationTokenRegistration;
        protected CancellationToken CancellationToken;

        /// <summary>
        /// A promise that cannot be cancelled.
        /// </summary>
        public Promise() : this(CancellationToken.None)
        {
        }

        public Promise(IPublicCancellationToken cancellationToken) : this(cancellationToken.SystemThreadingToken)
        {
        }

        public Promise(CancellationToken cancellationToken)
        {
            _ownThreadId = GetCurrentThreadId();
            CancellationToken = cancellationToken;
            // An already cancelled token marks the promise cancelled at once without running
            // listeners, since none can be attached yet.
            if (!CancellationToken.IsCancellationRequested)
            {
                _cancellationTokenRegistration = CancellationToken.Register(OnCancelledPrivate);
            }
            else
            {
                IsCancelled = true;
            }
        }

        public Promise(TResult result)
        {
            // Builds a promise that is completed from the start and has no token registration.
            Result = result ?? throw new ArgumentNullException(nameof(result));
            CancellationToken = CancellationToken.None;
        }

        protected bool IsCancelled { get; private set; }

        protected TResult Result { get; private set; }

        internal bool TryGetResult(out TResult result)
        {
            if (IsCompleted)
            {
                result = Result;
                return true;
            }

            result = default(TResult);
            return false;
        }

        /// <summary>
        /// Completion is tracked only by Result being non-null, which is why RaiseCompleted and the
        /// result constructor reject null.
        /// </summary>
        public bool IsCompleted => Result != null;

        public event Action<TResult> Completed
        {
            add
            {
                // Subscribing to a cancelled promise is a no-op. On a completed promise the
                // handler runs immediately, unless the token has been cancelled since completion.
                if (IsCancelled)
                {
                    return;
                }

                if (Result == null)
                {
                    _completedEventListeners.Add(value);
                }
                else
                {
                    if (!CancellationToken.IsCancellationRequested)
                    {
                        value.Invoke(Result);
                    }
                }
            }
            remove
            {
                // After an outcome the lists have already been cleared, so removal has nothing to
                // do.
                if (IsCompleted || IsCancelled)
                {
                    return;
                }

                _completedEventListeners.Remove(value);
            }
        }

        public event Action Cancelled
        {
            add
            {
                // Cancelled is never raised for a completed promise, so late subscribers are
                // dropped; on an already cancelled promise they run at once.
                if (IsCompleted)
                {
                    return;
                }

                if (IsCancelled)
                {
                    value.Invoke();
                }
                else
                {
                    _cancelledEventListeners.Add(value);
                }
            }
            remove
            {
                if (IsCompleted || IsCancelled)
                {
                    return;
                }

                _cancelledEventListeners.Remove(value);
            }
        }

        /// <summary>
        /// Token callback; it runs on whichever thread calls Cancel, so the thread check may log
        /// here.
        /// </summary>
        private void OnCancelledPrivate()
        {
            VerifyTheSameThread();
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            // Order matters: the flag is set and the registration released before listeners run,
            // so a listener that tries to complete the promise finds it cancelled and
            // RaiseCompleted returns quietly.
            IsCancelled = true;
            Cleanup();
            if (_cancelledEventListeners.Count > 0)
            {
                foreach (var listener in _cancelledEventListeners.ToArray())
                {
                    listener.Raise();
                }
            }

            ClearEventListeners();
            OnCancelled();
        }

        protected virtual void OnCancelled()
        {
        }

        private void ClearEventListeners()
        {
            _completedEventListeners.Clear();
            // Setting Capacity to 0 releases the backing arrays, so the handlers and anything they
            // capture are no longer referenced after the outcome.
            _completedEventListeners.Capacity = 0;

            _cancelledEventListeners.Clear();
            _cancelledEventListeners.Capacity = 0;
        }

        private static int GetCurrentThreadId() => Thread.CurrentThread.ManagedThreadId;

        public void RaiseCompleted(TResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            VerifyTheSameThread();

            // Completing a cancelled promise is silently ignored, whereas completing twice throws
            // from VerifyIsNotCompletedYet.
            if (IsCancelled)
            {
                return;
            }

            VerifyIsNotCompletedYet(result);
            Result = result;

            Cleanup();

            if (_completedEventListeners.Count > 0)
            {
                // Listeners run in subscription order over a copy of the list, not the live list.
                foreach (var listener in _completedEventListeners.ToArray())
                {
                    listener.Invoke(result);
                }
            }

            ClearEventListeners();
        }

        [DebuggerStepThrough]
        private void VerifyTheSameThread()
        {
            var currentThreadId = GetCurrentThreadId();
            if (_ownThreadId == currentThreadId)
            {
                return;
            }

            // Only logs the mismatch together with the current stack trace; the exception is
            // created for the log entry and is never thrown.
            var message = $"Promise cannot be completed from a different thread. OwnerId: #{_ownThreadId}, CurrentId: {currentThreadId}";
            var exception = new InvalidOperationException(message);
            _logger.Info($"Resolved in: {Environment.StackTrace}");
            _logger.Error(exception, message);
        }

        [DebuggerStepThrough]
        private void VerifyIsNotCompletedYet(TResult result)
        {
            if (Result == null)
            {
                return;
            }

            throw new InvalidOperationException(
                $"Promise cannot be completed twice. \nAction type: {GetType()}\n" +
                $"Previous result: {Result}\n" +
                $"NewResult: {result}"
            );
        }

        protected virtual void Cleanup()
        {
            // Disposing the registration stops the token from calling OnCancelledPrivate later,
            // and resetting it to default makes a repeated call a no-op.
            if (_cancellationTokenRegistration != default(CancellationTokenRegistration))
            {
                _cancellationTokenRegistration.Dispose();
                _cancellationTokenRegistration = default(CancellationTokenRegistration);
            }
        }
    }
}
