using System;

namespace Core.Framework.Extension.Cancellation
{
	/// <summary>
	/// The side of a cancellation that its owner keeps to cancel; <see cref="PublicToken"/> is handed out.
	/// </summary>
	public interface IPrivateCancellationToken
	{
		IPublicCancellationToken PublicToken { get; }
		bool IsCanceled { get; }

		event Action Canceled;

		/// <summary>
		/// Throws InvalidOperationException when already cancelled.
		/// </summary>
		void Cancel();

		/// <summary>
		/// Cancels unless already cancelled; returns whether this call cancelled.
		/// </summary>
		bool TryCancel();
	}

	public interface IPrivateCancellationTokenFactory
	{
		IPrivateCancellationToken Create();
	}
}
