/*
 * Pairs a one-way cancelled flag and event with a CancellationTokenSource, and gives out a
 * read-only public view of itself.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
	public class PrivateCancellationToken : IPrivateCancellationToken
	{
		private readonly CancellationTokenSource _source = new CancellationTokenSource();
		private int _isCanceled;

		public PrivateCancellationToken()
		{
			PublicToken = new PublicCancellationToken(this);
		}

		public IPublicCancellationToken PublicToken { get; }

		public bool IsCanceled => Volatile.Read(ref _isCanceled) == 1;

		public CancellationToken SystemThreadingToken => _source.Token;

		public event Action Canceled;

		public void Cancel()
		{
			if (!TryCancel())
				throw new InvalidOperationException("The token is already cancelled");
		}

		public bool TryCancel()
		{
			// Only the first caller flips the flag, and Canceled handlers run before the system
			// token is cancelled.
			if (Interlocked.Exchange(ref _isCanceled, 1) == 1)
				return false;

			Canceled?.Invoke();
			_source.Cancel();
			return true;
		}
	}
}
