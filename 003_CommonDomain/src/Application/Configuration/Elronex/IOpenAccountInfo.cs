/*
 * Account-opening URLs in four forms: plain or framed, each with or without a token.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public interface IOpenAccountInfo
	{
		string Url { get; }

		string FrameUrl { get; }

		string UrlWithToken { get; }

		string FrameUrlWithToken { get; }
	}
}
