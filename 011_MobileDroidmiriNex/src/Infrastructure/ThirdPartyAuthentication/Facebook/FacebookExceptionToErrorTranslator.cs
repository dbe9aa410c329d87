/*
 * Turns a Facebook SDK exception into a domain error. A message that contains the
 * disconnected-network text becomes an OauthConnectionError, and any other message is wrapped in a
 * plain Error.
 */
using Common.Domain.Connection;
using Xamarin.Facebook;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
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
