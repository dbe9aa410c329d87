/*
 * Describes one object tracked by MemoryMonitorService. It holds a weak reference, so tracking
 * does not keep the object alive, along with its runtime type and, when CaptureStackTraces is on,
 * the stack at construction.
 */
namespace Common.Domain.MemoryProfiling
{
	using System;

	using JetBrains.Annotations;

	public class MemoryTrackingObjectInfo
	{
		public MemoryTrackingObjectInfo(object o)
		{
			StackTrace = string.Empty;

			Reference = new WeakReference(o);
			TargetType = o.GetType();

			if (MemoryMonitorService.CaptureStackTraces)
			{
				StackTrace = Environment.StackTrace;
			}
		}

		public WeakReference Reference { get; }

		[NotNull]
		public string StackTrace { get; }

		public bool IsAlive => Reference.IsAlive;

		[CanBeNull]
		public Type TargetType { get; }

		/// <summary>
		/// Returns the text from the first "at" that follows the first "MemoryMonitorService.cs".
		/// If either string is absent, the input is returned unchanged.
		/// </summary>
		public static string StripOwnStackTrace(string sourceStackTrace)
		{
			var fileNamePosition = sourceStackTrace.IndexOf("MemoryMonitorService.cs");
			if (fileNamePosition < 0) return sourceStackTrace;
			var ownStackTraceEnd = sourceStackTrace.IndexOf("at", fileNamePosition);
			if (ownStackTraceEnd < 0) return sourceStackTrace;
			return sourceStackTrace.Substring(ownStackTraceEnd);
		}
	}
}
