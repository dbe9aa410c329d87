namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	/// <summary>
	/// Used to down cast from <see cref="ILogger"/> implementation specific types.
	/// Your implementation should be platform independent.
	/// </summary>
	public interface ILoggerCreationStrategy
	{
		/// <summary>
		/// The name is used to tell loggers apart.
		/// </summary>
		ILogger GetLoggerWithName(string name);
	}
}
