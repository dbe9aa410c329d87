/*
 * Runs one Facebook login and exposes its outcome as a task. The constructor must run on the UI
 * thread. It creates a callback manager, registers this object for login callbacks, and starts a
 * read-permission login for public_profile and email from the current top fragment. Success or
 * cancel gives the token if one is present and not expired; otherwise the result carries a
 * RequestCanceledError. An error is translated into a domain error, and after each callback the
 * SDK session is logged out.
 */
using System.Threading.Tasks;
using Android.Runtime;
using AndroidX.Fragment.App;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
{
	public class UIThreadFacebookTokenReceiver : Java.Lang.Object, IFacebookCallback, IUIThreadFacebookTokenReceiver
	{
		private static readonly string[] _permissions = {
			"public_profile",
			"email"
		};

		private readonly ICallbackManager _callbackManager;
		private readonly TaskCompletionSource<RequestExternalTokenResult> _taskCompletionSource;

		public UIThreadFacebookTokenReceiver(ITopFragmentUIThreadService topFragmentUIThreadService)
		{
			ThreadAssert.IsUI();

			_taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();

			_callbackManager = CallbackManagerFactory.Create();
			LoginManager.Instance.RegisterCallback(_callbackManager, this);
			LoginManager.Instance.SetLoginBehavior(LoginBehavior.NativeWithFallback);
			LoginManager.Instance.LogInWithReadPermissions(topFragmentUIThreadService.TopFragment.NotNull<IFragmentWithDataContext>() as Fragment, _callbackManager, _permissions);
		}

		public Task<RequestExternalTokenResult> Task => _taskCompletionSource.Task;

		public void OnCancel()
		{
			// A cancel still checks the current access token, so a valid, unexpired token already
			// held by the SDK counts as a success.
			SetResultAccordingToAuthToken(AccessToken.CurrentAccessToken);
		}

		public void OnError(FacebookException facebookException)
		{
			var error = FacebookExceptionToErrorTranslator.Translate(facebookException);
			TrySetResult(new RequestExternalTokenResult(false, null, error));
		}

		public void OnSuccess(Java.Lang.Object result)
		{
			var loginResult = result.JavaCast<LoginResult>();
			SetResultAccordingToAuthToken(loginResult.AccessToken);
		}

		private void SetResultAccordingToAuthToken(AccessToken accessToken)
		{
			var facebookExternalTokenResult = accessToken is { IsExpired: false }
				? new RequestExternalTokenResult(true, accessToken.Token, null)
				: new RequestExternalTokenResult(false, null, new RequestCanceledError());

			TrySetResult(facebookExternalTokenResult);
		}

		private void TrySetResult(RequestExternalTokenResult result)
		{
			// TrySetResult ignores any later result, so only the first callback reaches code
			// awaiting Task. LogOut still runs on every call.
			_taskCompletionSource.TrySetResult(result);
			LoginManager.Instance.LogOut();
		}
	}
}
