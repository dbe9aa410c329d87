using System;
using System.IO;
using System.Runtime.CompilerServices;
using Core.Framework.Extension.Disposables;

namespace Core.Framework.Extension.Performance
{
	/// <summary>
	/// The platform's tracing of code sections (for example the system profiler's sections).
	/// </summary>
	public interface ISystemTrace
	{
		/// <summary>
		/// The section ends when the result is disposed.
		/// </summary>
		IDisposable Start(string sectionName);
	}

	/// <summary>
	/// Static entry point for traced sections; it does nothing until a platform trace is given to
	/// Initialize, and then builds section names only while tracing.
	/// </summary>
	public static class SystemTrace
	{
		private static ISystemTrace _systemTrace;

		public static void Initialize(ISystemTrace systemTrace) => _systemTrace = systemTrace;

		/// <summary>
		/// Names the section "Class.Member" after the caller.
		/// </summary>
		public static IDisposable Measure([CallerMemberName] string memberName = "", [CallerFilePath] string filePath = "") =>
			_systemTrace?.Start(Path.GetFileNameWithoutExtension(filePath.Replace('\\', '/')) + "." + memberName) ?? EmptyDisposable.Instance;

		public static IDisposable Measure(Func<string> sectionName) => _systemTrace?.Start(sectionName()) ?? EmptyDisposable.Instance;
	}
}
