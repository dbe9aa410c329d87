using System.Threading;

namespace Core.Framework.Extension.Instrumentation
{
	/// <summary>
	/// Numbers objects for logs; ids are unique within one run of the program.
	/// </summary>
	public static class RuntimeIdProvider
	{
		private static long _lastId;

		public static long GenerateId() => Interlocked.Increment(ref _lastId);
	}
}
