/*
 * The callback receives the provider whose readiness changed, so one listener can serve several
 * providers.
 */
namespace Common.Domain.Application.Ready
{
	public interface IIsReadyChangedListener
	{
		void OnIsReadyChanged(IReadyStatusProvider sender);
	}
}
