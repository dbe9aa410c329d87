/*
 * Supplies the language used as the test language.
 */
namespace Common.Domain.Localization
{
    public interface ITestLanguageProvider
    {
        ILanguage TestLanguage { get; }
    }
}
