/*
 * Static entry point for measuring code sections through a platform trace set by Initialize. Until
 * one is set, Measure returns a shared empty disposable, so callers can always wrap a section in a
 * using block.
 */
namespace Common.Domain.Performance
{
	using System;

	using JetBrains.Annotations;

	public class CommonSystemTrace
	{
		[NotNull]
		public static IDisposable Measure([NotNull] string sectionName, SystemTraceLoggingMode loggingMode = SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd)
		{
			if (_platformSpecificSystemTrace != null)
			{
				return _platformSpecificSystemTrace.Start(sectionName, loggingMode);
			}

			return Core.Framework.Extension.Disposables.EmptyDisposable.Instance;
		}

		/// <summary>The section's name is built only while a platform trace is set.</summary>
		[NotNull]
		public static IDisposable Measure([NotNull] Func<string> sectionName, SystemTraceLoggingMode loggingMode = SystemTraceLoggingMode.Method) =>
			_platformSpecificSystemTrace != null ? Measure(sectionName(), loggingMode) : Core.Framework.Extension.Disposables.EmptyDisposable.Instance;

		public static void Initialize(IPlatformSpecificSystemTrace platformSpecificSystemTrace)
		{
			// Passing null turns measuring back off, because both overloads check this field.
			_platformSpecificSystemTrace = platformSpecificSystemTrace;
		}

		private static IPlatformSpecificSystemTrace _platformSpecificSystemTrace;
	}
}
