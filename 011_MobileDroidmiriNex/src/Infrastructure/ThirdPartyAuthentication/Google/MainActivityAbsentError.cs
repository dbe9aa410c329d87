/*
 * An Error reported when the main activity cannot be obtained, carrying a fixed message.
 */
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class MainActivityAbsentError : Error
    {
        public MainActivityAbsentError() : base("Cannot get Main Activity")
        {
        }
    }
}
