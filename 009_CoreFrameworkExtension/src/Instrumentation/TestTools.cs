using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Instrumentation
{
	/// <summary>
	/// Switch for the test tools (timing logs, assertions) of development builds; off by default.
	/// </summary>
	public static class TestTools
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TestTools));

		public static bool AreEnabled { get; set; }

		/// <summary>
		/// A false condition is logged as a developer error; it never throws.
		/// </summary>
		public static void Assert(bool condition, string message)
		{
			if (!condition)
				_logger.DevError(message);
		}
	}
}
