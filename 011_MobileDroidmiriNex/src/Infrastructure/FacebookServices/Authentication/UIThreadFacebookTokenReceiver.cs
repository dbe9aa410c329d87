/*
 * Runs one Facebook login and exposes its outcome as a task. Construction must happen on the UI
 * thread. The constructor creates a callback manager, registers itself as the LoginManager
 * callback, and starts a login with read permissions from the current top fragment. The SDK then
 * calls OnSuccess, OnCancel or OnError. Each of these settles the task through TrySetResult, which
 * also logs out of the LoginManager. A result counts as success only when the access token exists
 * and is not expired.
 */
using System.Threading.Tasks;
using Android.Runtime;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication
{
	public class UIThreadFacebookTokenReceiver : Java.Lang.Object, IFacebookCallback, IUIThreadFacebookTokenReceiver
	{
		private static readonly string[] _permissions = new[] { "public_profile", "email" };

		private readonly ICallbackManager _callbackManager;
		private readonly TaskCompletionSource<RequestExternalTokenResult> _taskCompletionSource;

		public UIThreadFacebookTokenReceiver(ITopFragmentUIThreadService topFragmentUIThreadService)
		{
			ThreadAssert.IsUI();
			_taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();

			_callbackManager = CallbackManagerFactory.Create();

			LoginManager.Instance.RegisterCallback(_callbackManager, this);
			LoginManager.Instance.SetLoginBehavior(LoginBehavior.NativeWithFallback);
			LoginManager.Instance.LogInWithReadPermissions((Fragment)topFragmentUIThreadService.TopFragment.NotNull(), _callbackManager, _permissions);
		}

		public Task<RequestExternalTokenResult> Task => _taskCompletionSource.Task;

		/// <summary>
		/// A cancel still checks the current access token, so a valid token that already exists is
		/// returned as a success.
		/// </summary>
		public void OnCancel()
		{
			SetResultAccordingToAuthToken(AccessToken.CurrentAccessToken);
		}

		public void OnError(FacebookException facebookException)
		{
			Error error = FacebookExceptionToErrorTranslator.Translate(facebookException);

			TrySetResult(new RequestExternalTokenResult(false, null, error));
		}

		public void OnSuccess(Java.Lang.Object p0)
		{
			LoginResult loginResult = p0.JavaCast<LoginResult>();

			SetResultAccordingToAuthToken(loginResult.AccessToken);
		}

		private void SetResultAccordingToAuthToken(AccessToken accessToken)
		{
			// A null token gives null, and null == false is false, so a missing token falls to the
			// canceled branch just as an expired one does.
			RequestExternalTokenResult requestExternalTokenResult = accessToken?.IsExpired == false
				? new RequestExternalTokenResult(true, accessToken.Token, null)
				: new RequestExternalTokenResult(false, null,
					new RequestCanceledError());

			TrySetResult(requestExternalTokenResult);
		}

		private void TrySetResult(RequestExternalTokenResult result)
		{
			// TrySetResult ignores every call after the first, so only the first outcome reaches
			// the task. LogOut still runs on each callback.
			_taskCompletionSource.TrySetResult(result);

			LoginManager.Instance.LogOut();
		}
	}
}
