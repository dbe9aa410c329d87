/*
 * A listener notified through OnCurrentCultureChanged when the current culture changes.
 */
namespace Common.Domain.Localization
{
    public interface ICurrentCultureChangedListener
    {
        void OnCurrentCultureChanged();
    }
}
