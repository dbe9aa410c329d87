/*
 * A ConnectionError whose message is always the localized MobileStrings.ConnectionError text.
 */
using Common.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication
{
    public class OauthConnectionError : ConnectionError
    {
        public OauthConnectionError()
        : base(MobileStrings.ConnectionError)
        {
        }
    }
}
