/*
 * Keeps a list of TListener subscribers and runs an action on each one. Every public method first
 * asserts that it is running on the thread kind given at construction. The listener collection is
 * created on the first add and dropped again when a removal leaves it empty, so an event with no
 * listeners holds no collection. With memory optimization on, ForEachListener walks the live
 * collection while its modifications are postponed. With it off, it walks a snapshot array
 * instead. Either way, listeners can safely add or remove subscribers during dispatch.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Application.Events
{
    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    public class Event<TListener> : MemoryTrackingObject, IEvent<TListener>
	{
		private readonly bool _enableMemoryOptimization;
		private readonly ThreadKind _threadKind;

		private EventListenersCollection<TListener> _listenersCollection;

		/// <summary>
		/// Defaults to the main thread with memory optimization enabled.
		/// </summary>
		public Event() : this(ThreadKind.Main)
		{
		}

		public Event(ThreadKind threadKind, bool enableMemoryOptimization = true)
		{
			_threadKind = threadKind;
			_enableMemoryOptimization = enableMemoryOptimization;
		}

		public void AddListener(TListener listener, bool verifyListenerIsUnique = true)
		{
			ThreadAssert.AlwaysThreadIs(_threadKind);

			if (_listenersCollection == null)
			{
				 _listenersCollection = new EventListenersCollection<TListener>();
			}
			_listenersCollection.Add(listener, verifyListenerIsUnique);
		}

		public void RemoveListener(TListener listener)
		{
			ThreadAssert.AlwaysThreadIs(_threadKind);

			if (_listenersCollection == null)
			{
				return;
			}
			_listenersCollection.Remove(listener);
			if (!_listenersCollection.HasItems)
			{
				// Releasing the empty collection means ForEachListener's HasItems check
				// short-circuits on null.
				_listenersCollection =  null;
			}
		}

		[Conditional("DEBUG")]
		private void AssertThreadIsImportantInDebug()
		{
			if (_threadKind == ThreadKind.NotImportant)
			{
				throw new InvalidOperationException("Could not create event with ThreadKind.NotImportant");
			}
		}

		public void ClearListeners()
		{
			ThreadAssert.AlwaysThreadIs(_threadKind);

			_listenersCollection?.Clear();
		}

		public void ForEachListener(Action<TListener> action)
		{
			ThreadAssert.AlwaysThreadIs(_threadKind);

			if (_listenersCollection?.HasItems != true)
			{
				return;
			}
			if (_enableMemoryOptimization)
			{
				try
				{
					_listenersCollection.PostponeModifications();

					foreach (var listener in _listenersCollection)
					{
						action(listener);
					}
				}
				finally
				{
					// Paired with PostponeModifications even when an action throws, so the
					// collection never stays in the postponed state.
					_listenersCollection.ResumeModifications();
				}
			}
			else
			{
				foreach (var listener in _listenersCollection.ToArray())
				{
					action(listener);
				}
			}
		}
	}
}
