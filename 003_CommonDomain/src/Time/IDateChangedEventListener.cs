/*
 * Callback interface for the listeners of IActiveStateClockService.DateChangedEvent.
 */
namespace Common.Domain.Time
{
	public interface IDateChangedEventListener
	{
		void OnDateChanged();
	}
}
