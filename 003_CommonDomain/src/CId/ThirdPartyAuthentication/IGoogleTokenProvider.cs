namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// Obtains a Google token for signing in to the identity hub.
    /// </summary>
    public interface IGoogleTokenProvider : IExternalTokenProvider
    {
    }
}
