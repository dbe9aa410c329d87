/*
 * Obtains a Facebook access token for sign-in. RequestToken first checks the SDK and returns a
 * canceled result if it is not initialized. Otherwise it dispatches to the UI thread at high
 * priority, resolves a new IUIThreadFacebookTokenReceiver there and awaits its Task. It then
 * passes that result back to the caller through a TaskCompletionSource. _initialized records that
 * SDK logging setup is done, so later calls skip that setup.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Common.Domain.CId.ThirdPartyAuthentication;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication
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
			{
				return new RequestExternalTokenResult(false, null,
					new RequestCanceledError());
			}

			TaskCompletionSource<RequestExternalTokenResult> taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();

			await _uiThreadDispatcher.ExecuteAsync(async () =>
			{
				RequestExternalTokenResult result = await Resolver.Instance.Resolve<IUIThreadFacebookTokenReceiver>().Task;

				taskCompletionSource.SetResult(result);
			}, DispatcherPriority.High, PublicCancellationToken.None);

			// The caller's result comes from the completion source, which is filled inside the
			// dispatched delegate, not from the value ExecuteAsync returns.
			return await taskCompletionSource.Task;
		}

		private bool EnsureSdkInitialized()
		{
			if (_initialized)
			{
				return true;
			}

			if (!FacebookSdk.IsInitialized)
			{
				_logger.Warn("FacebookSdk is not initialized.");
				return false;
			}

			if (!_initialized && FacebookSdk.IsInitialized)
			{
				_logger.Warn("FacebookTokenProvider is not initialized, but FacebookSdk is already initialized. Looks like Activity was recreated");
			}

			_initialized = true;

			// These three SDK logging behaviors are added only once per instance, on the first
			// call that finds the SDK ready.
			FacebookSdk.AddLoggingBehavior(LoggingBehavior.Requests);
			FacebookSdk.AddLoggingBehavior(LoggingBehavior.IncludeRawResponses);
			FacebookSdk.AddLoggingBehavior(LoggingBehavior.Cache);

			return true;
		}
	}
}
