namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// Ordered from least to most urgent; a dispatcher runs higher priorities first.
	/// </summary>
	public enum DispatcherPriority
	{
		Background,
		Low,
		BelowNormal,
		Normal,
		Default = Normal,
		Medium,
		High,
		Highest,
		TopPriority,
	}
}
