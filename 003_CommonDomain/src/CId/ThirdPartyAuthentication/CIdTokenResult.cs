/*
 * Result and error types for obtaining a token from an external authentication provider.
 * RequestExternalTokenResult derives from PromiseResult rather than ServerResult, so it carries
 * its own Error. The two error types describe a canceled request and a Google API failure code.
 */
using Common.Domain.Promises;
using JetBrains.Annotations;
using Common.Domain.Connection;


namespace Common.Domain.CId.ThirdPartyAuthentication
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class RequestExternalTokenResult : PromiseResult
    {
        public RequestExternalTokenResult(bool succeed, [CanBeNull] string token, [CanBeNull] Error error)
            : base(succeed)
        {
            Token = token;
            Error = error;
        }

        [CanBeNull]
        public string Token { get; }

        [CanBeNull]
        public Error Error { get; }
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class RequestCanceledError : Error
    {
        public RequestCanceledError() : base(string.Empty)
        {
        }
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class GoogleApiError : Error
    {
        /// <summary>
        /// The code is kept as a number and also put into the message; for example, code 7 gives
        /// "Google errorCode: 7".
        /// </summary>
        public GoogleApiError(int googleErrorCode)
            : base($"Google errorCode: {googleErrorCode}")
        {
            GoogleErrorCode = googleErrorCode;
        }
        public int GoogleErrorCode { get; }
    }
}
