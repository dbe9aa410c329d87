/*
 * Listener registration; uniqueness is checked unless the caller passes false.
 */
namespace Common.Domain.Application.Events
{
	public interface IEvent<in TListener>
	{
		void AddListener(TListener listener, bool verifyListenerIsUnique = true);

		void RemoveListener(TListener listener);
	}
}
