/*
 * A listener that is called back through OnUpdated when an update event fires.
 */
namespace Common.Domain.Listeners
{
    public interface IUpdatedEventListener
    {
        void OnUpdated();
    }
}
