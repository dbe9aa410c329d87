/*
 * Tells whether a culture change was made by the user or happened automatically.
 */
namespace Common.Domain.Localization
{
    public enum CultureChangeType
    {
        ByUser,
        Automatically
    }
}
