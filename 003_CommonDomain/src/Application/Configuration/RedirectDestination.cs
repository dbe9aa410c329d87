namespace Common.Domain.Application.Configuration
{
	/// <summary>
	/// A named link a partner may redirect to.
	/// </summary>
	public class RedirectDestination
	{
		public RedirectDestination(string displayName, string url)
		{
			DisplayName = displayName;
			Url = url;
		}

		public string DisplayName { get; }

		public string Url { get; }
	}
}
