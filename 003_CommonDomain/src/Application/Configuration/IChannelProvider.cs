/*
 * Supplies the channel through a method, so each call may compute it anew.
 */
namespace Common.Domain.Application.Configuration
{
	public interface IChannelProvider
	{
		string GetChannel();
	}
}
