namespace Core.Framework.Extension.Application.Configuration
{
	using Container.Attributes;

	/// <summary>
	/// Used for switching on/off verbose logging (enabling full logs)
	/// </summary>
	[Export(
		InstanceKind.Singleton,
		typeof(IVerboseLoggingProvider),
		typeof(IVerboseLoggingService)
	)]
	public class VerboseLoggingService : IVerboseLoggingProvider, IVerboseLoggingService
	{
		/// <summary>
		/// Plain auto-property with no change notification; it starts as false.
		/// </summary>
		public bool IsFullLogEnabled    { get; set; }
	}
}
