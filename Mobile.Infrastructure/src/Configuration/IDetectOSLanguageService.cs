namespace Mobile.Infrastructure.Configuration
{
    /// <summary>The language of the device's operating system.</summary>
    public interface IDetectOSLanguageService
    {
        /// <summary>The two-letter ISO 639-1 code, e.g. "en".</summary>
        string Get2LettersISOLanguageName();
    }
}
