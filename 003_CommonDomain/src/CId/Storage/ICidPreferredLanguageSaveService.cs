/*
 * Single entry point that starts loading the preferred language from the profile when needed.
 */
namespace Common.Domain.CId.Storage
{
    public interface ICidPreferredLanguageSaveService
    {
        void StartLoadingLanguageFromProfileIfRequired();
    }
}
