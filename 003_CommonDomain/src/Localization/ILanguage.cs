/*
 * Describes a language by its two-letter code, its culture name and its text direction.
 */
namespace Common.Domain.Localization
{
    public interface ILanguage
    {
        string TwoLetterCode { get; }

        string CultureName { get; }

        bool RightToLeft { get; }
    }
}
