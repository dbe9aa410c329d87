namespace Mobile.Droid.Infrastructure.Services.Culture
{
    /// <summary>
    /// Compares the language the user chose with the one the phone, the app and the main activity show.
    /// </summary>
    public interface IPhoneCultureService
    {
        bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string userSelectedLanguage);

        bool CheckIfAppHasDifferentLanguageInUIThread(string userSelectedLanguage);
    }
}
