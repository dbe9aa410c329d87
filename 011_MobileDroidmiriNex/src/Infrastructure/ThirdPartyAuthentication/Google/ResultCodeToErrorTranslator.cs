/*
 * Converts a Google sign-in connection result code into one of the app's Error types. NetworkError
 * becomes OauthConnectionError. Canceled and UnknownStatusCode become RequestCanceledError. Every
 * other code becomes a GoogleApiError that carries the raw code. When a code is defined in
 * ConnectionResults, its description is logged first.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public static class ResultCodeToErrorTranslator
    {
        private const int UnknownStatusCode = 12501;
        /// <summary>
        /// Entries are logged under the GoogleTokenReceiver name, not under this class's name.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GoogleTokenReceiver));

        // More error codes: https://developers.google.com/android/reference/com/google/android/gms/auth/api/signin/GoogleSignInStatusCodes.html
        private static readonly Dictionary<ConnectionResults, string> _connectionResultDescriptions = new Dictionary<ConnectionResults, string>
        {
            {ConnectionResults.ApiUnavailable, "One of the API components you attempted to connect to is not available"},
            {ConnectionResults.Canceled, "The connection was canceled"},
            {ConnectionResults.DeveloperError, "The application is misconfigured"},
            {ConnectionResults.InternalError, "An internal error occurred"},
            {ConnectionResults.Interrupted, "An interrupt occurred while waiting for the connection complete."},
            {ConnectionResults.InvalidAccount, "The client attempted to connect to the service with an invalid account name specified"},
            {ConnectionResults.LicenseCheckFailed, "The application is not licensed to the user"},
            {ConnectionResults.NetworkError, "A network error occurred"},
            {ConnectionResults.ResolutionRequired, "Completing the connection requires some form of resolution"},
            {ConnectionResults.RestrictedProfile, "The current user profile is restricted and cannot use authenticated features"},
            {ConnectionResults.ServiceDisabled, "The installed version of Google Play services has been disabled on this device"},
            {ConnectionResults.ServiceInvalid, "The version of the Google Play services installed on this device is not authentic"},
            {ConnectionResults.ServiceMissing, "Google Play services is missing on this device"},
            {ConnectionResults.ServiceMissingPermission, "Google Play service doesn't have one or more required permissions"},
            {ConnectionResults.ServiceUpdating, "Google Play service is currently being updated on this device"},
            {ConnectionResults.ServiceVersionUpdateRequired, "The installed version of Google Play services is out of date"},
            {ConnectionResults.SignInFailed, "The client attempted to connect to the service but the user is not signed in"},
            {ConnectionResults.SignInRequired, "The client attempted to connect to the service but the user is not signed in"},
            {ConnectionResults.Timeout, "The timeout was exceeded while waiting for the connection to complete"}
        };

        /// <summary>
        /// The checks run in order: defined-enum special cases first, then the UnknownStatusCode
        /// comparison, then the GoogleApiError fallback.
        /// </summary>
        public static Error Translate(int connectionResultCode)
        {
            if (ConnectionResults.IsDefined(typeof(ConnectionResults), connectionResultCode))
            {
                var connectionResult = (ConnectionResults) connectionResultCode;
                // A defined ConnectionResults member without an entry in the description table
                // makes this indexer throw KeyNotFoundException. Any enum member that can reach
                // this line needs a description.
                _logger.Info(_connectionResultDescriptions[connectionResult]);
                
                if (connectionResult == ConnectionResults.NetworkError)
                {
                    return new OauthConnectionError();
                }
                
                if (connectionResult == ConnectionResults.Canceled)
                {
                    return new RequestCanceledError();
                }
            }

            // This comparison runs after the enum branch, so it applies whether or not the code is
            // defined in ConnectionResults.
            if (connectionResultCode == UnknownStatusCode)
            {
                return new RequestCanceledError();
            }

            // For example, ConnectionResults.Timeout, or any code not defined in the enum, ends
            // here and keeps its numeric value.
            return new GoogleApiError(connectionResultCode);
        }
    }
}
