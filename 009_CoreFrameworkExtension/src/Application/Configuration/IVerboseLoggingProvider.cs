namespace Core.Framework.Extension.Application.Configuration
{
	/// <summary>
	/// Used for switching on/off verbose logging (enabling full logs)
	/// </summary>
	public interface IVerboseLoggingProvider
	{
		/// <summary>
		/// Read-only view of the flag, for consumers that must not change it.
		/// </summary>
		bool IsFullLogEnabled    { get; }
	}

	/// <summary>
	/// Used for switching on/off verbose logging (enabling full logs)
	/// </summary>
	public interface IVerboseLoggingService
	{
		/// <summary>
		/// Writable view of the same flag.
		/// </summary>
		bool IsFullLogEnabled    { get; set; }
	}
}
