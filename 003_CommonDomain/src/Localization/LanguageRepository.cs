using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Core.Container.Attributes;

namespace Common.Domain.Localization
{
    /// <summary>
    /// The languages the app offers: the cultures that the app has a flag for (011 CountryFlags), English first.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILanguageRepository))]
    public sealed class LanguageRepository : ILanguageRepository
    {
        private static readonly string[] CultureNames =
        {
            "en-US", "ru-RU", "pt-PT", "es-ES", "fr-FR", "it-IT", "el-GR", "tr-TR", "de-DE", "hu-HU", "pl-PL", "ko-KR",
            "zh-Hans", "ja-JP", "vi-VN", "ar-SA", "cs-CZ", "sl-SI", "sk-SK", "sr-Latn-RS", "th-TH", "id-ID", "ms-MY"
        };

        private readonly List<ILanguage> _languages = CultureNames.Select(name => (ILanguage)new Language(name)).ToList();

        public IEnumerable<ILanguage> SupportedLanguages => _languages;

        public bool TryGetLanguageByCode(string twoLetterCode, [NotNullWhen(true)] out ILanguage? language)
        {
            language = _languages.FirstOrDefault(l => string.Equals(l.TwoLetterCode, twoLetterCode, StringComparison.OrdinalIgnoreCase));
            return language != null;
        }

        public bool TryGetLanguageByCultureName(string cultureName, [NotNullWhen(true)] out ILanguage? language)
        {
            language = _languages.FirstOrDefault(l => string.Equals(l.CultureName, cultureName, StringComparison.OrdinalIgnoreCase));
            return language != null;
        }

        private sealed class Language : ILanguage
        {
            public Language(string cultureName)
            {
                var culture = CultureInfo.GetCultureInfo(cultureName);
                CultureName = cultureName;
                TwoLetterCode = culture.TwoLetterISOLanguageName;
                RightToLeft = culture.TextInfo.IsRightToLeft;
            }

            public string TwoLetterCode { get; }

            public string CultureName { get; }

            public bool RightToLeft { get; }
        }
    }
}
