/*
 * Base class for objects that publish a ready flag bound to one thread kind. Setting IsReady to a
 * new value runs the OnBeforeIsReadyChangedRaised hook, then raises Ready or NotReady, then
 * IsReadyChanged, and finally notifies the IIsReadyChangedListener subscribers. Assigning the
 * current value does nothing.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Application.Ready
{
	public abstract class ReadyStatusProviderBase : MemoryTrackingObject, IReadyStatusProviderExtended
	{
		private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent;
		private readonly ThreadKind _threadKind;
		private bool _isReady;

		protected ReadyStatusProviderBase(ThreadKind threadKind = ThreadKind.Main)
		{
			_threadKind = threadKind;
			ThreadAssert.AlwaysThreadIs(_threadKind);

			_isReadyChangedEvent = new Event<IIsReadyChangedListener>(_threadKind);
		}

		/// <summary>
		/// Becomes true on any read of IsReady, so derived classes can tell whether the flag has
		/// been observed yet.
		/// </summary>
		protected bool IsReadyWasRead { get; private set; }

		public bool IsReady
		{
			get
			{
				ThreadAssert.AlwaysThreadIs(_threadKind);
				IsReadyWasRead = true;

				return _isReady;
			}
			protected set
			{
				ThreadAssert.AlwaysThreadIs(_threadKind);

				if (_isReady == value)
				{
					return;
				}
				// The field is stored before any handler runs, so handlers that read IsReady
				// already see the new value.
				_isReady = value;

				OnBeforeIsReadyChangedRaised();

				if (value)
				{
					Ready.Raise();
				}
				else
				{
					NotReady.Raise();
				}

				IsReadyChanged.Raise();

				_isReadyChangedEvent.ForEachListener(l => l.OnIsReadyChanged(this));
			}
		}

		public event Action Ready;
		public event Action NotReady;
		public event Action IsReadyChanged;

		public IEvent<IIsReadyChangedListener> IsReadyChangedEvent
		{
			get { return _isReadyChangedEvent; }
		}

		protected virtual void OnBeforeIsReadyChangedRaised()
		{
		}

		/// <summary>
		/// Bypasses the thread assert and every event, so it suits seeding the state from a
		/// constructor.
		/// </summary>
		protected void InitializeIsReadyWithoutTriggeringEvents(bool isReady)
		{
			_isReady = isReady;
		}
	}
}
