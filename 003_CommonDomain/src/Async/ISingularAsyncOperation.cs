/*
 * A disposable, cancellable operation started with optional state; IsCompleted reports whether it
 * has finished.
 */
using System;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
	public interface ISingularAsyncOperation : IDisposable
	{
		bool IsCompleted { get; }

		void Start(object state = null);

		void Cancel();
	}
}
