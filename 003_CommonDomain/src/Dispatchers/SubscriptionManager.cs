/*
 * Keeps an array of callback wrappers for each message type. Adding and removing build a new array
 * under a lock and swap it in. GetCallbacks can therefore read without locking, and an array
 * already handed out is not changed by later calls. Types with no subscriptions, or whose last
 * callback was removed, return a shared empty array.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Dispatchers
{
    public class SubscriptionManager : ISubscriptionManager
    {
        /// <summary>
        /// Shared empty result, returned for unknown types and stored when the last callback of a
        /// type is removed.
        /// </summary>
        private readonly ICallbackWrapper[] _empty = new ICallbackWrapper[0];

        private readonly ConcurrentDictionary<Type, ICallbackWrapper[]> _subscriptions = new ConcurrentDictionary<Type, ICallbackWrapper[]>();

        private readonly object _sync = new object();

        public void AddCallback(Type messageType, ICallbackWrapper callbackWrapper)
        {
            // Read-then-write runs under a lock, so concurrent AddCallback and RemoveCallback calls
            // for the same type never copy the same old array.
            lock (_sync)
            if (_subscriptions.TryGetValue(messageType, out var wrappers))
            {
                var newWrappers = new ICallbackWrapper[wrappers.Length + 1];
                wrappers.CopyTo(newWrappers, 0);
                // Appends at the end, so callbacks keep subscription order; adding the same
                // wrapper twice stores it twice.
                newWrappers[newWrappers.Length - 1] = callbackWrapper;

                _subscriptions[messageType] = newWrappers;
            }
            else
            {
                _subscriptions[messageType] = new[] { callbackWrapper };
            }
        }

        public void RemoveCallback(Type messageType, ICallbackWrapper callbackWrapper)
        {
            lock (_sync)
            if (_subscriptions.TryGetValue(messageType, out var wrappers))
            {
                // A wrapper that is not present leaves the stored array unchanged.
                var index = wrappers.IndexOf(callbackWrapper);
                if (index < 0 || wrappers.Length == 0)
                    return;

                // Removing the only wrapper stores the shared empty array instead of deleting the
                // key.
                if (wrappers.Length == 1)
                {
                    _subscriptions[messageType] = _empty;
                    return;
                }

                var newWrappers = new ICallbackWrapper[wrappers.Length - 1];

                // Copies the items before and after the removed index; for example, removing index
                // 1 of A, B, C copies A and then C into a two-slot array.
                if (index > 0)
                    Array.Copy(wrappers, 0, newWrappers, 0, index);
                if (index < wrappers.Length)
                    Array.Copy(wrappers, index + 1, newWrappers, index, wrappers.Length - index - 1);

                _subscriptions[messageType] = newWrappers;
            }
        }

        public IEnumerable<ICallbackWrapper> GetCallbacks(Type messageType)
        {
            // Lock-free read; the array returned may be replaced by a concurrent add or remove
            // immediately afterwards.
            return !_subscriptions.TryGetValue(messageType, out var callbackWrappers) ? _empty : callbackWrappers;
        }

        public void Dispose()
        {
            _subscriptions.Clear();
        }
    }
}
