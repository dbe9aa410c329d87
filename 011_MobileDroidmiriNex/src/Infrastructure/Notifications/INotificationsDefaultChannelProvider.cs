/*
 * Returns the id of the default notification channel.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
	public interface INotificationsDefaultChannelProvider
	{
		string GetChannelId();
	}
}
