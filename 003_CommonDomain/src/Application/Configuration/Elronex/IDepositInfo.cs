/*
 * Deposit entry point as two token URLs, one direct and one framed.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public interface IDepositInfo
	{
		string UrlWithToken { get; }

		string FrameUrlWithToken { get; }
	}
}
