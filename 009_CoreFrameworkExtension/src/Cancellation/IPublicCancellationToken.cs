using System;
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
	/// <summary>
	/// The side of a cancellation that can only be watched, handed to the work that may be cancelled.
	/// </summary>
	public interface IPublicCancellationToken
	{
		bool IsCanceled { get; }
		bool IsCancellationRequested { get; }
		CancellationToken SystemThreadingToken { get; }

		/// <summary>
		/// Raised once, on the thread that cancels.
		/// </summary>
		event Action Canceled;

		CancellationTokenRegistration Register(Action callback);
	}
}
