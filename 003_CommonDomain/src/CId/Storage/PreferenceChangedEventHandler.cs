/*
 * Delegate for preference-change notifications, passing only the changed preference's name.
 */
namespace Common.Domain.CId.Storage
{
    public delegate void PreferenceChangedEventHandler(string name);
}
