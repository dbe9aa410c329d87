/*
 * Runs a callback once for the next batch of items added to a repository, then unsubscribes
 * itself. Calling Dispose before any addition cancels the wait without invoking the callback.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{

    /// <summary>
    /// Wait for a single next item add event
    /// </summary>
    public class RepositoryItemsAddedListener<T> : IDisposable
    {
        private readonly Action<IEnumerable<T>> _action;
        private readonly IRepositoryItems<T> _repositoryItems;

        public RepositoryItemsAddedListener(IRepositoryItems<T> repositoryItems, Action<IEnumerable<T>> action)
        {
            _repositoryItems = repositoryItems;
            _action = action;
            _repositoryItems.ItemsAdded += OnItemsAdded;
        }

        private void OnItemsAdded(IEnumerable<T> newItems)
        {
            _action.Invoke(newItems);
            // Detaching after the callback stops later additions from triggering it again.
            Dispose();
        }

        public void Dispose()
        {
            _repositoryItems.ItemsAdded -= OnItemsAdded;
        }
    }
}
