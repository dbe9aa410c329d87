namespace Common.Domain.Application.Configuration.Elronex
{
	/// <summary>
	/// Title and token URLs for the Elronex account page.
	/// </summary>
	public interface IMyElronexInfo
	{
		string Title { get; }

		string UrlWithToken { get; }

		string FrameUrlWithToken { get; }
	}
}
