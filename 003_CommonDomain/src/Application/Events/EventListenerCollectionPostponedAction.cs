/*
 * Records one deferred change to an EventListenersCollection (clear, add or remove a listener) and
 * replays it later through Apply.
 */
using System;

namespace Common.Domain.Application.Events
{
	public struct EventListenerCollectionPostponedAction<TListener>
	{
		private readonly EventListenerCollectionActionKind _kind;
		private readonly TListener _listener;
		/// <summary>
		/// Used only by the Add kind. It defaults to false here, while Event.AddListener defaults
		/// it to true.
		/// </summary>
		private readonly bool _verifyListenerIsUnique;

		public EventListenerCollectionPostponedAction(EventListenerCollectionActionKind kind, TListener listener,
		                                              bool verifyListenerIsUnique = false)
		{
			_kind = kind;
			_listener = listener;
			_verifyListenerIsUnique = verifyListenerIsUnique;
		}

		public void Apply(EventListenersCollection<TListener> collection)
		{
			switch (_kind)
			{
				case EventListenerCollectionActionKind.Clear:
					collection.Clear();
					break;
				case EventListenerCollectionActionKind.Add:
					collection.Add(_listener, _verifyListenerIsUnique);
					break;
				case EventListenerCollectionActionKind.Remove:
					collection.Remove(_listener);
					break;
				default:
					// A kind other than Clear, Add or Remove throws instead of being silently
					// ignored.
					throw new ArgumentOutOfRangeException(nameof(_kind), _kind, $"Unknown Kind: {_kind}");
			}
		}
	}
}
