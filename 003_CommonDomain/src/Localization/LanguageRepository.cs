/*
 * Lists the supported culture names and wraps each as a language with its two-letter code and text
 * direction. LanguageRepository builds that list once, in SupportedCultures order, and answers
 * every lookup from it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Core.Container.Attributes;

namespace Common.Domain.Localization
{
    /// <summary>
    /// The cultures the app is offered in (those the app has a flag for); English is the fallback.
    /// </summary>
    [Export(typeof(ICulturesRepository))]
    public sealed class CulturesRepository : ICulturesRepository
    {
        /// <summary>
        /// Every name must be one that CultureInfo.GetCultureInfo accepts, since building the
        /// languages throws on an unknown name.
        /// </summary>
        public IEnumerable<string> SupportedCultures { get; } = new[]
        {
            "en-US", "ru-RU", "pt-PT", "es-ES", "fr-FR", "it-IT", "el-GR", "tr-TR", "de-DE", "hu-HU", "pl-PL", "ko-KR",
            "zh-Hans", "ja-JP", "vi-VN", "ar-SA", "cs-CZ", "sl-SI", "sk-SK", "sr-Latn-RS", "th-TH", "id-ID", "ms-MY", "sah-RU"
        };

        public string DefaultCulture => "en-US";
    }

    /// <summary>The supported cultures as languages, found by culture name or two-letter code.</summary>
    [Export(typeof(ILanguageRepository))]
    public sealed class LanguageRepository : ILanguageRepository
    {
        private readonly IReadOnlyList<ILanguage> _languages;

        public LanguageRepository(ICulturesRepository culturesRepository)
        {
            _languages = culturesRepository.SupportedCultures.Select(name => (ILanguage)new Language(name)).ToList();
        }

        public IEnumerable<ILanguage> SupportedLanguages => _languages;

        public bool TryGetLanguageByCode(string twoLetterCode, [NotNullWhen(true)] out ILanguage? language)
        {
            // Exact, case-sensitive match, first in list order; EN or a null code finds nothing
            // and returns false.
            language = _languages.FirstOrDefault(l => l.TwoLetterCode == twoLetterCode);
            return language != null;
        }

        public bool TryGetLanguageByCultureName(string cultureName, [NotNullWhen(true)] out ILanguage? language)
        {
            // Also exact: en-us does not match en-US.
            language = _languages.FirstOrDefault(l => l.CultureName == cultureName);
            return language != null;
        }

        private sealed class Language : ILanguage
        {
            public Language(string cultureName)
            {
                var culture = CultureInfo.GetCultureInfo(cultureName);
                CultureName = cultureName;
                // Taken from the culture, e.g. zh-Hans gives zh and sr-Latn-RS gives sr.
                TwoLetterCode = culture.TwoLetterISOLanguageName;
                // True for right-to-left scripts, such as ar-SA in the list.
                RightToLeft = culture.TextInfo.IsRightToLeft;
            }

            public string TwoLetterCode { get; }

            public string CultureName { get; }

            public bool RightToLeft { get; }
        }
    }
}
