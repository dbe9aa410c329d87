/*
 * Tests two notification mechanisms. RepositoryItemsCollection reports each real change to its
 * item listeners and follows it with a general changed notice. Event allows its listener list to
 * be edited while it is dispatching.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Threading;
using Xunit;

namespace App.Tests.Domain
{
    public class EventsAndCollectionsTests
    {
        /// <summary>
        /// Writes every call it receives into Calls, so the order of all notifications can be
        /// compared as one list.
        /// </summary>
        private sealed class Listener : IRepositoryItemsEventsListener<int>, IRepositoryItemsChangedEventListener
        {
            public readonly List<string> Calls = new List<string>();
            public void OnCollectionCleared() => Calls.Add("cleared");
            public void OnItemsAdded(IReadOnlyCollection<int> items) => Calls.Add("added " + string.Join(",", items));
            public void OnItemsRemoved(IReadOnlyCollection<int> items) => Calls.Add("removed " + string.Join(",", items));
            public void OnCollectionChanged() => Calls.Add("changed");
        }

        [Fact]
        public void Repository_collection_tells_its_listeners_of_each_change()
        {
            var items = new RepositoryItemsCollection<int>(new[] { 1 });
            var listener = new Listener();
            items.ItemsEvents.AddListener(listener);
            items.ChangedEvent.AddListener(listener);

            items.AddRange(new[] { 2, 3 });
            items.Remove(1);
            // Removing an absent item and clearing an empty collection raise nothing. Only three
            // changes appear, each followed by "changed".
            items.Remove(42);
            items.Clear();
            items.Clear();

            Assert.Equal(new[] { "added 2,3", "changed", "removed 1", "changed", "cleared", "changed" }, listener.Calls);
            Assert.Empty(items);
        }

        [Fact]
        public void Listeners_changed_while_an_event_runs_take_effect_afterwards()
        {
            var evt = new Event<Action>(ThreadKind.Default);
            var calls = new List<string>();
            Action second = () => calls.Add("second");
            Action first = null;
            first = () =>
            {
                calls.Add("first");
                evt.RemoveListener(first);
                evt.AddListener(second);
            };
            evt.AddListener(first);

            // first removes itself and adds second during dispatch. The current round still calls
            // only first, and the next round calls only second.
            evt.ForEachListener(l => l());
            Assert.Equal(new[] { "first" }, calls);

            evt.ForEachListener(l => l());
            Assert.Equal(new[] { "first", "second" }, calls);

            // second is already a listener, so adding it again throws.
            Assert.Throws<InvalidOperationException>(() => evt.AddListener(second));
        }
    }
}
