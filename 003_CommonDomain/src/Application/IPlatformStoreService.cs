namespace Common.Domain.Application
{
    /// <summary>Opens the app's page in the platform's store.</summary>
    public interface IPlatformStoreService
    {
        void TryGoToStore();

        void TryGoToApplicationRatingPage();
    }
}
