/*
 * Tracks, per symbol id, the promises callers wait on until the quote subscription for those ids
 * is confirmed, all on the main thread. Create makes a promise bound to its own cancellation token
 * source and files it under every requested id. It completes the promise at once when every id is
 * already reported subscribed. RaiseSucceeded completes pending promises for confirmed ids. Cancel
 * and Clear run cleanup, which cancels and disposes the token source and removes the promise from
 * every id's set; completion also queues that cleanup on the main thread.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Async;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Symbols.Quotes
{
    [Export(InstanceKind.InstancePerDependency, typeof(ISpotQuoteSubscriptionPromiseManager))]
    public class SpotQuoteSubscriptionPromiseManager : ISpotQuoteSubscriptionPromiseManager
    {
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly IIsSymbolSubscribedProvider _isSymbolSubscribedProvider;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPromiseFactory _promiseFactory;

        /// <summary>
        /// One token source per live promise; an entry leaves only through CleanupCompletedPromise.
        /// </summary>
        private readonly Dictionary<Promise<PromiseResult>, CancellationTokenSource> _cancellationTokenSources =
            new Dictionary<Promise<PromiseResult>, CancellationTokenSource>();

        /// <summary>
        /// A promise created for several ids sits in each of their sets; id keys stay until Clear,
        /// possibly holding an empty set.
        /// </summary>
        private readonly Dictionary<long, ICollection<Promise<PromiseResult>>> _subscribedEvents =
            new Dictionary<long, ICollection<Promise<PromiseResult>>>();

        public SpotQuoteSubscriptionPromiseManager(IPromiseFactory promiseFactory,
            IIsSymbolSubscribedProvider isSymbolSubscribedProvider, ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _promiseFactory = promiseFactory;
            _isSymbolSubscribedProvider = isSymbolSubscribedProvider;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public void Clear()
        {
            ThreadAssert.IsMain();

            // Cancel runs before the map is emptied, since Cancel finds promises through it.
            Cancel(_subscribedEvents.Keys);
            _subscribedEvents.Clear();
        }

        public void RaiseSucceeded(IEnumerable<long> symbolIds)
        {
            ThreadAssert.IsMain();

            foreach (var symbolId in symbolIds.ToArray())
            {
                ICollection<Promise<PromiseResult>> promises;

                if (!_subscribedEvents.TryGetValue(symbolId, out promises))
                {
                    continue;
                }

                // A promise filed under [A,B] completes when A alone is reported; its entry under
                // B is removed later by the queued cleanup.
                foreach (var promise in promises.ToArray())
                {
                    if (!promise.IsCompleted)
                    {
                        promise.RaiseCompleted(PromiseResult.Success);
                    }
                }

                // Only this id's set is emptied; the id key remains.
                promises.Clear();
            }
        }

        public void Cancel(IEnumerable<long> symbolIds)
        {
            ThreadAssert.IsMain();

            foreach (var symbolId in symbolIds.ToArray())
            {
                ICollection<Promise<PromiseResult>> promises;

                if (!_subscribedEvents.TryGetValue(symbolId, out promises))
                {
                    continue;
                }

                // Iterates a copy because CleanupCompletedPromise removes the promise from this
                // same set.
                foreach (var promise in promises.ToArray())
                {
                    CleanupCompletedPromise(promise);
                }
            }
        }

        public IPromise<PromiseResult> Create(IEnumerable<long> symbolIds)
        {
            ThreadAssert.IsMain();

            var cancellationTokenSource = _cancellationTokenSourceFactory.Create();
            var promise = _promiseFactory.Create<PromiseResult>(cancellationTokenSource.Token);
            // Completion, here or later, queues cleanup on the main thread rather than running it
            // inside the completion callback.
            promise.OnCompleted(result => _mainThreadDispatcher.ExecuteAsync(() => CleanupCompletedPromise(promise)));
            _cancellationTokenSources.Add(promise, cancellationTokenSource);
            var allSubscribed = true;

            foreach (var symbolId in symbolIds)
            {
                // Once an id is not subscribed, && skips IsSubscribed for the rest, but every id
                // still gets the promise. With no ids at all, allSubscribed stays true and the
                // promise completes at once.
                allSubscribed = allSubscribed && _isSymbolSubscribedProvider.IsSubscribed(symbolId);
                ICollection<Promise<PromiseResult>> symbolPromises;

                if (_subscribedEvents.TryGetValue(symbolId, out symbolPromises))
                {
                    symbolPromises.Add(promise);
                }
                else
                {
                    _subscribedEvents.Add(symbolId, new HashSet<Promise<PromiseResult>> {promise});
                }
            }

            // Completed after registration, so the queued cleanup finds the promise in both maps.
            if (allSubscribed)
            {
                promise.RaiseCompleted(PromiseResult.Success);
            }

            return promise;
        }

        private void CleanupCompletedPromise(Promise<PromiseResult> promise)
        {
            ThreadAssert.IsMain();

            CancellationTokenSource cancellationTokenSource;

            if (_cancellationTokenSources.TryGetValue(promise, out cancellationTokenSource))
            {
                // A second cleanup of the same promise finds no token source and only rescans the
                // sets.
                cancellationTokenSource.CancelAndDispose();
                _cancellationTokenSources.Remove(promise);
            }

            // Every id's set is scanned because the promise does not record which ids it was filed
            // under.
            foreach (var promises in _subscribedEvents.Values)
            {
                promises.Remove(promise);
            }
        }
    }
}
