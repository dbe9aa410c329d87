/*
 * Keeps a list of listeners that can be walked while callers try to change it. A caller brackets
 * iteration with PostponeModifications and ResumeModifications, and any Add, Remove or Clear made
 * in between is recorded as a postponed action instead of touching the list. Postponements nest
 * through a depth counter, so only the outermost resume replays the queued actions, in the order
 * they were made.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.Domain.Application.Events
{
	/// <summary>
	/// The listeners of an <see cref="Event{TListener}"/>. While modifications are postponed (the
	/// event is calling its listeners), adds, removes and clears are queued and applied when the
	/// last postponement is resumed, so iteration never sees the list change.
	/// </summary>
	public class EventListenersCollection<TListener> : IEnumerable<TListener>
	{
		private readonly List<TListener> _listeners = new List<TListener>();
		private readonly List<EventListenerCollectionPostponedAction<TListener>> _postponedActions =
			new List<EventListenerCollectionPostponedAction<TListener>>();
		/// <summary>
		/// Number of open postponements; while it is above zero, every change is queued. Each
		/// PostponeModifications needs one matching ResumeModifications, or queued changes wait
		/// until the count returns to zero.
		/// </summary>
		private int _postponeDepth;

		public bool HasItems => _listeners.Count > 0;

		public void Add(TListener listener, bool verifyListenerIsUnique)
		{
			if (_postponeDepth > 0)
			{
				_postponedActions.Add(new EventListenerCollectionPostponedAction<TListener>(
					EventListenerCollectionActionKind.Add, listener, verifyListenerIsUnique));
				return;
			}

			if (verifyListenerIsUnique && _listeners.Contains(listener))
			{
				throw new InvalidOperationException($"Listener {listener} is already added");
			}

			_listeners.Add(listener);
		}

		public void Remove(TListener listener)
		{
			if (_postponeDepth > 0)
			{
				_postponedActions.Add(new EventListenerCollectionPostponedAction<TListener>(
					EventListenerCollectionActionKind.Remove, listener));
				return;
			}

			_listeners.Remove(listener);
		}

		public void Clear()
		{
			if (_postponeDepth > 0)
			{
				_postponedActions.Add(new EventListenerCollectionPostponedAction<TListener>(
					EventListenerCollectionActionKind.Clear, default));
				return;
			}

			_listeners.Clear();
		}

		public void PostponeModifications() => _postponeDepth++;

		public void ResumeModifications()
		{
			// Example: with two nested postponements, the first resume drops the depth to 1 and
			// returns, and the second drops it to 0 and replays the queue.
			if (--_postponeDepth > 0 || _postponedActions.Count == 0)
			{
				return;
			}

			// The queue is copied and emptied before replaying, so actions applied to this
			// collection cannot alter the sequence being walked.
			var actions = _postponedActions.ToArray();
			_postponedActions.Clear();
			foreach (var action in actions)
			{
				action.Apply(this);
			}
		}

		public IEnumerator<TListener> GetEnumerator() => _listeners.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
