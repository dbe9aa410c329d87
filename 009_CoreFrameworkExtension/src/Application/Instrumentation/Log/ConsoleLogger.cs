/*
 * Logs to standard output: every method builds one line with the local time to the millisecond,
 * the severity and the logger's name, then passes it to the virtual WriteLine.
 */
using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	/// <summary>
	/// Writes each line to the console as "time [severity] name: message".
	/// </summary>
	public class ConsoleLogger : ILogger
	{
		public ConsoleLogger(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public void Trace(string format, params object[] args) => WriteLine("TRACE", Format(format, args));

		public void Info(string message) => WriteLine("INFO", message);

		public void Info(string format, params object[] args) => WriteLine("INFO", Format(format, args));

		/// <summary>
		/// Exception overloads put the message first and the exception's full ToString, stack trace
		/// included, on the next line.
		/// </summary>
		public void InfoException(Exception exception, string message) => WriteLine("INFO", message + Environment.NewLine + exception);

		public void Warn(string message) => WriteLine("WARN", message);

		public void Warn(Exception exception) => WriteLine("WARN", exception.ToString());

		public void Warn(Exception exception, string message) => WriteLine("WARN", message + Environment.NewLine + exception);

		public void Error(string message) => WriteLine("ERROR", message);

		public void Error(Exception exception) => WriteLine("ERROR", exception.ToString());

		public void Error(Exception exception, string message) => WriteLine("ERROR", message + Environment.NewLine + exception);

		public void DevError(string message) => WriteLine("DEVERROR", message);

		/// <summary>
		/// Subclasses can override this to send lines elsewhere while reusing GetOutputMessage for
		/// the same layout.
		/// </summary>
		protected virtual void WriteLine(string severity, string message)
		{
			Console.WriteLine(GetOutputMessage(severity, message));
		}

		protected string GetOutputMessage(string severity, string message)
		{
			return $"{DateTime.Now:HH:mm:ss.fff} [{severity}] {Name}: {message}";
		}

		/// <summary>
		/// With no arguments the text is returned as is, so braces in it never throw. With
		/// arguments string.Format applies: Info("{0} ok", 5) writes "5 ok", and a placeholder
		/// beyond the arguments throws FormatException.
		/// </summary>
		private static string Format(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(format, args);
	}
}
