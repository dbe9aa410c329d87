/*
 * Requests a Facebook access token for third-party sign-in. If the SDK is not initialized, it
 * returns a failed result with a RequestCanceledError at once. Otherwise it resolves a token
 * receiver on the UI thread, waits for that receiver's task, and passes its result back through a
 * TaskCompletionSource. The first successful check also turns on request, raw-response and cache
 * logging in the SDK and sets a flag, so later calls skip the check.
 */
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication;
using Xamarin.Facebook;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
{
	public class FacebookTokenProvider : IFacebookTokenProvider
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FacebookTokenProvider));
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		private bool _initialized;

		public FacebookTokenProvider(IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public async Task<RequestExternalTokenResult> RequestToken()
		{
			if (!EnsureSdkInitialized())
				return new RequestExternalTokenResult(false, null, new RequestCanceledError());

			var taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();

			await _uiThreadDispatcher.ExecuteAsync(
				async () =>
				{
					// The receiver is resolved inside the UI-thread dispatch because its
					// constructor asserts the UI thread and starts the login. Awaiting its Task
					// keeps RequestToken pending until a login callback arrives.
					var result = await Resolver.Instance.Resolve<IUIThreadFacebookTokenReceiver>().Task;
					taskCompletionSource.SetResult(result);
				},
				DispatcherPriority.Normal,
				PublicCancellationToken.None);

			return await taskCompletionSource.Task;
		}

		private bool EnsureSdkInitialized()
		{
			if (_initialized)
				return true;

			if (!FacebookSdk.IsInitialized)
			{
				_logger.Warn($"{nameof(FacebookSdk)} is not initialized.");
				return false;
			}

			if (!_initialized && FacebookSdk.IsInitialized)
			{
				_logger.Warn(
					$"{nameof(FacebookTokenProvider)} is not initialized, but {nameof(FacebookSdk)} is already initialized. Looks like Activity was recreated");
			}

			_initialized = true;

			FacebookSdk.AddLoggingBehavior(LoggingBehavior.Requests);
			FacebookSdk.AddLoggingBehavior(LoggingBehavior.IncludeRawResponses);
			FacebookSdk.AddLoggingBehavior(LoggingBehavior.Cache);

			return true;
		}
	}
}
