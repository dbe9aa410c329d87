/*
 * Maps a Facebook SDK exception to a domain error. A message containing the disconnected-internet
 * marker becomes an OauthConnectionError. Any other message becomes a plain Error that carries
 * that text.
 */
using Common.Domain.Connection;
using Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication;
using Xamarin.Facebook;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication
{
	public static class FacebookExceptionToErrorTranslator
	{
		private const string ConnectionErrorText = "net::ERR_INTERNET_DISCONNECTED";

		public static Error Translate(FacebookException facebookException)
		{
			return facebookException.Message.Contains(ConnectionErrorText)
				? new OauthConnectionError()
				: new Error(facebookException.Message);
		}
	}
}
