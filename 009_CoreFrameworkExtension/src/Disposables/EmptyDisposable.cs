using System;

namespace Core.Framework.Extension.Disposables
{
	/// <summary>
	/// A disposable that does nothing; one shared instance.
	/// </summary>
	public sealed class EmptyDisposable : IDisposable
	{
		public static readonly EmptyDisposable Instance = new EmptyDisposable();

		private EmptyDisposable()
		{
		}

		public void Dispose()
		{
		}
	}
}
