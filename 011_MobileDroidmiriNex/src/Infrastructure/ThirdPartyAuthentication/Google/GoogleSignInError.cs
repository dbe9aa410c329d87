/*
 * An Error whose message comes either from GoogleSignInStatusCodes' text for a numeric sign-in
 * status code or from a caller-supplied string.
 */
using Android.Gms.Auth.Api.SignIn;
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleSignInError : Error
    {
        public GoogleSignInError(int statusCode) : base(GoogleSignInStatusCodes.GetStatusCodeString(statusCode))
        {
        }

        public GoogleSignInError(string error) : base(error)
        {
        }
    }
}
