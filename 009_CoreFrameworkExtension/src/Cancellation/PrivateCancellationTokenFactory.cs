/*
 * Hands out a new, uncancelled private token on every Create call.
 */
namespace Core.Framework.Extension.Cancellation
{
	public class PrivateCancellationTokenFactory : IPrivateCancellationTokenFactory
	{
		public IPrivateCancellationToken Create() => new PrivateCancellationToken();
	}
}
