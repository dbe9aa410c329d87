namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// Obtains a Facebook access token for signing in to the identity hub.
    /// </summary>
    public interface IFacebookTokenProvider : IExternalTokenProvider
    {
    }
}
