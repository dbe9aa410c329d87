/*
 * Exposes a task that completes with the result of requesting an external Facebook token.
 */
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication
{
	public interface IUIThreadFacebookTokenReceiver
	{
		Task<RequestExternalTokenResult> Task { get; }
	}
}
