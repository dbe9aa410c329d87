using System;
using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	/// <summary>
	/// Logs how long the span from its creation to its disposal took.
	/// </summary>
	internal sealed class EnabledTimeLog : IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TimeLog));

		private readonly string _name;
		private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

		public EnabledTimeLog(string name)
		{
			_name = name;
		}

		public void Dispose()
		{
			_stopwatch.Stop();
			_logger.Info("{0} took {1} ms", _name, _stopwatch.ElapsedMilliseconds);
		}
	}
}
