using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Instrumentation;

namespace Core.Framework.Extension.Threading.Asserts
{
	/// <summary>
	/// Checks, with test tools on, that code runs on the thread it belongs to; a violation is logged as a
	/// developer error. The dispatchers tell it which threads are the main and the UI thread.
	/// </summary>
	public static class ThreadAssert
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ThreadAssert));

		internal static int MainThreadId { get; set; }
		internal static int UIThreadId { get; set; }

		public static void IsMain() => AlwaysThreadIs(ThreadKind.Main);

		public static void IsUI() => AlwaysThreadIs(ThreadKind.UI);

		/// <summary>
		/// Only Main and UI are checked; the other kinds allow any thread.
		/// </summary>
		public static void AlwaysThreadIs(ThreadKind threadKind)
		{
			if (!TestTools.AreEnabled)
				return;

			var expected = threadKind == ThreadKind.Main ? MainThreadId : threadKind == ThreadKind.UI ? UIThreadId : 0;
			if (expected != 0 && expected != Thread.CurrentThread.ManagedThreadId)
				_logger.DevError($"Expected {threadKind} thread, but runs on thread {Thread.CurrentThread.ManagedThreadId}");
		}
	}
}
