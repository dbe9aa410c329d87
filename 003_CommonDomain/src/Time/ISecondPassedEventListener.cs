/*
 * Callback interface for the listeners of IActiveStateClockService.SecondPassedEvent.
 */
namespace Common.Domain.Time
{
	public interface ISecondPassedEventListener
	{
		void OnSecondPassed();
	}
}
