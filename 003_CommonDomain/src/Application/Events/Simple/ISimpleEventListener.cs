/*
 * Parameterless and single-value callback forms of one listener contract.
 */
namespace Common.Domain.Application.Events.Simple
{
	public interface ISimpleEventListener
	{
		void OnEvent();
	}

	public interface ISimpleEventListener<T>
	{
		void OnEvent(T value);
	}
}
