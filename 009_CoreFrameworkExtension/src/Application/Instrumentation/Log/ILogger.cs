using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	/// <summary>
	/// Writes the program's log lines, by severity. Format overloads take string.Format arguments.
	/// </summary>
	public interface ILogger
	{
		void Trace(string format, params object[] args);

		void Info(string message);
		void Info(string format, params object[] args);
		/// <summary>
		/// For exceptions that were handled and are logged for information only.
		/// </summary>
		void InfoException(Exception exception, string message);

		void Warn(string message);
		void Warn(Exception exception);
		void Warn(Exception exception, string message);

		void Error(string message);
		void Error(Exception exception);
		void Error(Exception exception, string message);

		/// <summary>
		/// A state that only a programming error leads to.
		/// </summary>
		void DevError(string message);
	}
}
