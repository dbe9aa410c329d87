/*
 * Runs keyed operations at most once per scheduler through the shared RecyclerView idle service. A
 * key is skipped if it is done, or if it is queued with a token that is not cancelled. Otherwise
 * its token is recorded and the operation is handed to ExecuteWhenIdle. The factory gives each
 * caller its own scheduler, so done keys are tracked per scheduler while the idle service is
 * shared.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Runs each named step of one view once (UI thread), when the lists are idle; a step whose
    /// token was cancelled before it ran may be queued again.
    /// </summary>
    public interface IOneTimeOperationScheduler
    {
        void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken);
    }

    public interface IOneTimeOperationSchedulerFactory
    {
        IOneTimeOperationScheduler Create(string schedulerId);
    }

    public sealed class OneTimeOperationScheduler : IOneTimeOperationScheduler
    {
        private readonly string _schedulerId;
        private readonly IRecyclerViewIdleService _idleService;
        /// <summary>
        /// Keys whose operation has started. Nothing is ever removed, so a key runs at most once
        /// for the scheduler's lifetime.
        /// </summary>
        private readonly HashSet<string> _done = new HashSet<string>();
        /// <summary>
        /// Keys waiting for idle, each with the token it was queued with. A cancelled entry stays
        /// until the next call for that key overwrites it.
        /// </summary>
        private readonly Dictionary<string, IPublicCancellationToken> _queued = new Dictionary<string, IPublicCancellationToken>();

        public OneTimeOperationScheduler(string schedulerId, IRecyclerViewIdleService idleService)
        {
            _schedulerId = schedulerId;
            _idleService = idleService;
        }

        public void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken)
        {
            if (_done.Contains(operationKey)
                || _queued.TryGetValue(operationKey, out var queued) && !queued.IsCancellationRequested)
                return;
            _queued[operationKey] = cancellationToken;
            _idleService.ExecuteWhenIdle(() =>
            {
                // The key is marked done before the operation runs, so a re-entrant enqueue or a
                // throwing operation does not run that key a second time.
                _queued.Remove(operationKey);
                _done.Add(operationKey);
                operation();
            }, _schedulerId + " " + operationKey, cancellationToken);
        }
    }

    public sealed class OneTimeOperationSchedulerFactory : IOneTimeOperationSchedulerFactory
    {
        private readonly IRecyclerViewIdleService _idleService;

        public OneTimeOperationSchedulerFactory(IRecyclerViewIdleService idleService)
        {
            _idleService = idleService;
        }

        public IOneTimeOperationScheduler Create(string schedulerId) => new OneTimeOperationScheduler(schedulerId, _idleService);
    }
}
