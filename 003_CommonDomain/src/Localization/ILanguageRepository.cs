/*
 * Lists the supported languages and looks one up by two-letter code or by culture name. When a
 * lookup returns true, NotNullWhen promises the out language is not null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Localization
{
    public interface ILanguageRepository
    {
        IEnumerable<ILanguage> SupportedLanguages { get; }
        bool TryGetLanguageByCode(string twoLetterCode, [NotNullWhen(true)] out ILanguage? language);
        bool TryGetLanguageByCultureName(string cultureName, [NotNullWhen(true)] out ILanguage? language);
    }
}
