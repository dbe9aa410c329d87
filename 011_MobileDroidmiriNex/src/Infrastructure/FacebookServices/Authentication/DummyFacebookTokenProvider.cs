/*
 * Replaces the Facebook token provider when Facebook is turned off. RequestToken reports a
 * developer error and completes at once with an unsuccessful result that has no token and no
 * error, so callers do not wait. The private EnsureSdkInitialized also logs and returns false.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication
{
	public class DummyFacebookTokenProvider : IFacebookTokenProvider
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DummyFacebookTokenProvider));

		public Task<RequestExternalTokenResult> RequestToken()
		{
			_logger.DevError("Facebook is turned off. This method should not be called.");
			return Task.FromResult(new RequestExternalTokenResult(false, null, null));
		}

		private bool EnsureSdkInitialized()
		{
			_logger.DevError("Facebook is turned off. This method should not be called.");
			return false;
		}
	}
}
