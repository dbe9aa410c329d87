using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public static class LoggerExtensions
	{
		/// <summary>An exception that was handled, logged for information (its message and stack).</summary>
		public static void Info(this ILogger logger, Exception exception) => logger.InfoException(exception, exception?.Message);
	}
}
