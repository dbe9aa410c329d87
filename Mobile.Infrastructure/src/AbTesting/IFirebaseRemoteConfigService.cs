namespace Mobile.Infrastructure.AbTesting
{
    /// <summary>
    /// Remote configuration values for A/B tests.
    /// </summary>
    public interface IFirebaseRemoteConfigService
    {
        /// <summary>
        /// Starts fetching and activating the remote values; does not wait for them.
        /// </summary>
        void FetchConfigAsync();
    }
}
