using System.IO;
using System.Runtime.CompilerServices;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	/// <summary>
	/// Hands out named loggers; the platform sets CreationStrategy to make its own kind of logger.
	/// </summary>
	public static class LoggerFactory
	{
		private sealed class ConsoleLoggerCreationStrategy : ILoggerCreationStrategy
		{
			public ILogger GetLoggerWithName(string name) => new ConsoleLogger(name);
		}

		public static ILoggerCreationStrategy CreationStrategy { get; set; } = new ConsoleLoggerCreationStrategy();

		/// <summary>
		/// Without a name the logger is named after the calling source file, which holds the class of the
		/// same name.
		/// </summary>
		public static ILogger GetClassLogger([CallerFilePath] string name = "")
		{
			if (name.IndexOfAny(new[] { '/', '\\' }) >= 0)
				name = Path.GetFileNameWithoutExtension(name.Replace('\\', '/'));

			return CreationStrategy.GetLoggerWithName(name);
		}
	}
}
