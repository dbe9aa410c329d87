namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	/// <summary>
	/// <see cref="ILogger"/> does not support logging events to server. This class can be used for such a purpose.
	/// </summary>
	public interface IErrorReporter
	{
		/// <summary>
		/// Both messages are sent to the server, unlike ILogger.
		/// </summary>
		void Info(string message);
		void Error(string errorMessage);
	}
}
