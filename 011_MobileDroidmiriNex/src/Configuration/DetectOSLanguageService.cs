/*
 * Reports the two-letter ISO language code of the OS installed UI culture, not the current
 * thread's culture.
 */
namespace Mobile.Droid.miriNex.Configuration;

using System.Globalization;
using Mobile.Infrastructure.Configuration;

public class DetectOSLanguageService : IDetectOSLanguageService
{
    public string Get2LettersISOLanguageName() => CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
}
