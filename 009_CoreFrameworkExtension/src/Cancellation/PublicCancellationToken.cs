/*
 * Exposes the state, event and system token of a private token without any way to cancel it. A
 * null owner gives None, which never cancels.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
	/// <summary>
	/// The public view of a <see cref="PrivateCancellationToken"/>; <see cref="None"/> is never cancelled.
	/// </summary>
	public sealed class PublicCancellationToken : IPublicCancellationToken
	{
		public static readonly IPublicCancellationToken None = new PublicCancellationToken(null);

		private readonly PrivateCancellationToken _owner;

		internal PublicCancellationToken(PrivateCancellationToken owner)
		{
			_owner = owner;
		}

		public bool IsCanceled => _owner != null && _owner.IsCanceled;

		public bool IsCancellationRequested => IsCanceled;

		public CancellationToken SystemThreadingToken => _owner?.SystemThreadingToken ?? CancellationToken.None;

		public event Action Canceled
		{
			// On None, subscriptions are ignored, because nothing could ever raise the event.
			add { if (_owner != null) _owner.Canceled += value; }
			remove { if (_owner != null) _owner.Canceled -= value; }
		}

		/// <summary>
		/// Callbacks go through the system token, so they run after the Canceled handlers.
		/// </summary>
		public CancellationTokenRegistration Register(Action callback) => SystemThreadingToken.Register(callback);
	}
}
