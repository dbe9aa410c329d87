/*
 * Obtains a Google OAuth access token for the "profile email" scope by letting the user pick a
 * Google account and then asking the Android account manager for a token. The constructor starts a
 * one-tap sign-in on the UI thread. If that throws a Java exception, it falls back to the classic
 * GoogleSignInClient sign-in intent. Either path registers this object as a one-time
 * activity-result handler, so OnActivityResult receives the picker's outcome. On success the
 * account's token is fetched, the client signs out, and the single Task is completed. The
 * _useOneTap flag is shared state that decides how the result intent is parsed and which client
 * signs out.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api;
using Android.Gms.Auth.Api.Identity;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Extensions;
using Android.OS;
using Android.Runtime;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;
using Xamarin.Essentials;
using Account = Android.Accounts.Account;
using AccountManager = Android.Accounts.AccountManager;
using ActivityResult = Android.App.Result;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// Callers keep the instance alive and await Task. All outcomes, including every failure,
    /// complete that task with a RequestExternalTokenResult rather than faulting it.
    /// </summary>
    public class GoogleTokenReceiver : Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google.IGoogleTokenReceiver, System.IDisposable, IActivityResultsHandler
    {
        private const string AuthToken = "authtoken";
        private const string GoogleAccountType = "com.google";
        private static readonly Core.Framework.Extension.Application.Instrumentation.Log.ILogger _logger = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory.GetClassLogger("GoogleTokenReceiver");
        private readonly Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling.IActivityResultsService _activityResultsService;
        private readonly Mobile.Droid.miriNex.Services.MainActivity.IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
        /// <summary>
        /// Completed only through TrySetResult, so the first outcome wins and any later success or
        /// error report is silently dropped.
        /// </summary>
        private readonly System.Threading.Tasks.TaskCompletionSource<Common.Domain.CId.ThirdPartyAuthentication.RequestExternalTokenResult> _taskCompletionSource = new System.Threading.Tasks.TaskCompletionSource<Common.Domain.CId.ThirdPartyAuthentication.RequestExternalTokenResult>();
        /// <summary>
        /// Assigned only on the fallback path, so it stays null after a successful one-tap flow;
        /// SignOut and Dispose read it.
        /// </summary>
        private Android.Gms.Auth.Api.SignIn.GoogleSignInClient _googleApiClient;
        private bool _isDisposed;
        /// <summary>
        /// Set to true before the one-tap attempt and to false on fallback.
        /// ProcessSucceededActivityResult and SignOut branch on it, so it must match the flow whose
        /// result is arriving.
        /// </summary>
        private bool _useOneTap;

        /// <summary>
        /// Must be called on the UI thread. Because TryShowSelectAccountActivity is async void, the
        /// constructor returns once that method first awaits or exits, and the outcome arrives
        /// later through Task.
        /// </summary>
        public GoogleTokenReceiver(Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling.IActivityResultsService activityResultsService, Mobile.Droid.miriNex.Services.MainActivity.IUIThreadMainActivityProvider uiThreadMainActivityProvider)
        {
            Core.Framework.Extension.Threading.Asserts.ThreadAssert.IsUI();
            _activityResultsService = activityResultsService;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            TryShowSelectAccountActivity();
        }

        /// <summary>
        /// Invoked by the activity results service for the request code registered below. Being
        /// async void, it must not let exceptions escape, which is why
        /// ProcessSucceededActivityResult catches everything.
        /// </summary>
        async void Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling.IActivityResultsHandler.OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
            // Drops results that arrive after the task is already settled, for example after an
            // earlier error has been reported.
            if ((Task.IsCompleted))
            {
                return;
            }

            switch (resultCode)
            {
                case ActivityResult.Ok:
                    await ProcessSucceededActivityResult(data);
                    break;

                // A canceled result may still carry a Google status in its extras, which gives a
                // more specific error than a plain cancel.
                case ActivityResult.Canceled:
                {
                    var extras = data?.Extras;
                    if (extras != null)
                    {
                        ProcessCanceledActivityResult(extras);
                    }
                    else
                    {
                        TrySetErrorResult(new Common.Domain.CId.ThirdPartyAuthentication.RequestCanceledError());
                    }

                    break;
                }

                // Any other result code becomes a generic error whose message embeds the code,
                // e.g. "resultCode: " followed by its value.
                default:
                    TrySetErrorResult(new Common.Domain.Connection.Error(string.Format("resultCode: {0}", new object[]{resultCode})));
                    break;
            }
        }

        public System.Threading.Tasks.Task<Common.Domain.CId.ThirdPartyAuthentication.RequestExternalTokenResult> Task
        {
            get
            {
                return _taskCompletionSource.Task;
            }
        }

        /// <summary>
        /// Tries the one-tap flow first. Each failure path ends in either an error result or the
        /// classic fallback.
        /// </summary>
        private async void TryShowSelectAccountActivity()
        {
            Core.Framework.Extension.Threading.Asserts.ThreadAssert.IsUI();
            // Set before the first await so that a result arriving for this flow is parsed with
            // the one-tap client.
            _useOneTap = true;
            var uiMainActivity = _uiThreadMainActivityProvider.MainActivity;
            if (uiMainActivity == null)
            {
                TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.MainActivityAbsentError());
                return;
            }

            try
            {
                using (var oneTapClient = Android.Gms.Auth.Api.Identity.Identity.GetSignInClient(uiMainActivity))
                {
                    // Requests a Google ID token, with the server client ID read from a string
                    // resource. Auto-select allows a single eligible account to be chosen without
                    // the picker.
                    var signInRequest = new Android.Gms.Auth.Api.Identity.BeginSignInRequest.Builder().SetGoogleIdTokenRequestOptions(new Android.Gms.Auth.Api.Identity.BeginSignInRequest.GoogleIdTokenRequestOptions.Builder().SetSupported(true).SetServerClientId(uiMainActivity.GetString(2131689568)).Build()).SetAutoSelectEnabled(true).Build();
                    var result = (Android.Gms.Auth.Api.Identity.BeginSignInResult)(await oneTapClient.BeginSignIn(signInRequest));
                    // The main activity may have gone away while BeginSignIn was awaited, so it is
                    // read again before launching.
                    uiMainActivity = _uiThreadMainActivityProvider.MainActivity;
                    if (uiMainActivity == null)
                    {
                        TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.MainActivityAbsentError());
                        return;
                    }

                    // Registered before the intent sender is started, so the returned request code
                    // routes the result back to this object.
                    var requestCode = _activityResultsService.RegisterOneTimeHandler(this, "TryShowSelectAccountActivity", "E:\\jenkins\\workspace\\xamarinBuild\\cTrader\\Mobile.Droid.cTrader\\Infrastructure\\ThirdPartyAuthentication\\Google\\GoogleTokenReceiver.cs");
                    uiMainActivity.StartIntentSenderForResult(result.PendingIntent.IntentSender, requestCode, null, (Android.Content.ActivityFlags)0, (Android.Content.ActivityFlags)0, 0);
                }
            }
            catch (Java.Lang.Exception e)
            {
                // A Java exception anywhere in the one-tap attempt is only logged at info level,
                // and the classic sign-in intent is tried instead.
                _logger.Info(string.Format("Falling back to sign-in: {0}", new object[]{e}));
                SignInShowSelectAccountActivityInUIThread();
            }
        }

        /// <summary>
        /// Classic fallback: it clears _useOneTap so the result is read with GoogleSignIn and
        /// sign-out goes through _googleApiClient.
        /// </summary>
        private void SignInShowSelectAccountActivityInUIThread()
        {
            _useOneTap = false;
            // Created before the activity check and kept in a field so that SignOut and Dispose
            // can reach it later.
            _googleApiClient = CreateGoogleApiClient();
            var uiMainActivity = _uiThreadMainActivityProvider.MainActivity;
            if (uiMainActivity == null)
            {
                TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.MainActivityAbsentError());
                return;
            }

            var intent = _googleApiClient.SignInIntent;
            var requestCode = _activityResultsService.RegisterOneTimeHandler(this, "SignInShowSelectAccountActivityInUIThread", "E:\\jenkins\\workspace\\xamarinBuild\\cTrader\\Mobile.Droid.cTrader\\Infrastructure\\ThirdPartyAuthentication\\Google\\GoogleTokenReceiver.cs");
            uiMainActivity.StartActivityForResult(intent, requestCode);
        }

        /// <summary>
        /// Default sign-in options plus e-mail, built on the application context rather than the
        /// activity. It asserts the UI thread.
        /// </summary>
        private static Android.Gms.Auth.Api.SignIn.GoogleSignInClient CreateGoogleApiClient()
        {
            Core.Framework.Extension.Threading.Asserts.ThreadAssert.IsUI();
            var options = new Android.Gms.Auth.Api.SignIn.GoogleSignInOptions.Builder(Android.Gms.Auth.Api.SignIn.GoogleSignInOptions.DefaultSignIn).RequestEmail().Build();
            return Android.Gms.Auth.Api.SignIn.GoogleSignIn.GetClient(Android.App.Application.Context, options);
        }

        /// <summary>
        /// Turns an OK result into an Android Account. Any exception, including one from the token
        /// fetch, is reported as an error result named after the exception type.
        /// </summary>
        private async System.Threading.Tasks.Task ProcessSucceededActivityResult(Android.Content.Intent data)
        {
            try
            {
                if (_useOneTap)
                {
                    var uiMainActivity = _uiThreadMainActivityProvider.MainActivity;
                    if (uiMainActivity == null)
                    {
                        TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.MainActivityAbsentError());
                        return;
                    }

                    using (var oneTapClient = Android.Gms.Auth.Api.Identity.Identity.GetSignInClient(uiMainActivity))
                    {
                        // An invalid Java peer means the underlying credential object is gone. It
                        // is reported as GoogleSignInError with code 14.
                        var credential = oneTapClient.GetSignInCredentialFromIntent(data);
                        if (!credential.PeerReference.IsValid)
                        {
                            _logger.Warn("Sign in result is null. Usually that happens after TRIM MEMORY RunningCritical");
                            TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.GoogleSignInError(14));
                            return;
                        }

                        // The credential Id is paired with the Google account type, so the account
                        // manager can issue a token for it.
                        var account = new Android.Accounts.Account(credential.Id, "com.google");
                        // Awaited inside the using block, so the one-tap client is still alive
                        // when SignOut uses it.
                        await HandleSuccess(account, oneTapClient);
                    }

                    return;
                }

                // Classic path: the signed-in account is read from the result intent and cast to
                // GoogleSignInAccount.
                var signedInAccount = await GoogleSignIn.GetSignedInAccountFromIntent(data);
                var account2 = signedInAccount.JavaCast<Android.Gms.Auth.Api.SignIn.GoogleSignInAccount>();
                if (!account2.PeerReference.IsValid)
                {
                    _logger.Warn("CTXM-9699 Interrupting google sign in. Possibly, not enough memory.");
                    TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.GoogleSignInError(14));
                    return;
                }

                // A null client is passed here because SignOut uses _googleApiClient when
                // _useOneTap is false.
                await HandleSuccess(account2.Account, null);
            }
            catch (System.Exception e)
            {
                _logger.Warn(string.Format("Error occured during processing activity result| isDisposed = {0}, error ={1}", new object[]{_isDisposed, e.Message}));
                // The exception is logged and then reported as an error result, so the task
                // completes and nothing escapes the async void handler that called this.
                TrySetErrorResult(new Common.Domain.Connection.Error(e.GetType().Name, e.ToString()));
            }
        }

        /// <summary>
        /// On API 23 and later it fetches the token directly. On older versions it only checks the
        /// GET_ACCOUNTS permission status, never requests it, and reports an error if it is not
        /// granted.
        /// </summary>
        private async System.Threading.Tasks.Task HandleSuccess(Android.Accounts.Account account, Android.Gms.Auth.Api.Identity.ISignInClient oneTapClient)
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
            {
                await GetAuthTokenAndSignOut(account, oneTapClient);
                return;
            }

            if (await Xamarin.Essentials.Permissions.CheckStatusAsync<GetAccountsAndroidPermission>() == Xamarin.Essentials.PermissionStatus.Granted)
            {
                await GetAuthTokenAndSignOut(account, oneTapClient);
            }
            else
            {
                TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.GoogleSignInError("No GET_ACCOUNTS permission. It's important when accountManager.GetAuthToken is used"));
            }

            // Fetches the token, signs out and completes the task. Known account-manager failures
            // and ObjectDisposedException become error results, and other exceptions propagate to
            // ProcessSucceededActivityResult.
            async System.Threading.Tasks.Task GetAuthTokenAndSignOut(Android.Accounts.Account account, Android.Gms.Auth.Api.Identity.ISignInClient oneTapClient)
            {
                var authTokenFuture = GetAuthTokenFuture(account);
                try
                {
                    if (authTokenFuture != null)
                    {
                        // Blocks the flow for at most two minutes waiting on the account manager's
                        // future. The token is read from the "authtoken" key of the result bundle.
                        var getResult = await authTokenFuture.GetResultAsync(2L, Java.Util.Concurrent.TimeUnit.Minutes);
                        var resultBundle = getResult.JavaCast<Android.OS.Bundle>();
                        var authToken = resultBundle.GetString("authtoken");
                        // Sign-out happens before the success result is set. If it throws
                        // ObjectDisposedException, the catch below reports an error instead.
                        await SignOut(oneTapClient);
                        TrySetResult(new Common.Domain.CId.ThirdPartyAuthentication.RequestExternalTokenResult(true, authToken, null));
                        return;
                    }
                }
                catch (Android.Accounts.OperationCanceledException opEx)
                {
                    _logger.Warn(opEx, "CTXM-8514 Operation cancelled.");
                    TrySetErrorResult(new Common.Domain.Connection.Error("OperationCanceledException", opEx.ToString()));
                    return;
                }
                catch (Android.Accounts.AuthenticatorException authEx)
                {
                    _logger.Warn(authEx, "CTXM-8514 AuthenticatorException cancelled.");
                    TrySetErrorResult(new Common.Domain.Connection.Error("AuthenticatorException", authEx.ToString()));
                    return;
                }
                catch (System.ObjectDisposedException disposeEx)
                {
                    _logger.Warn(disposeEx, string.Format("CTXM-10202 ObjectDisposedException cancelled| isDisposed: {0}", new object[]{_isDisposed}));
                    TrySetErrorResult(new Common.Domain.Connection.Error("ObjectDisposedException", disposeEx.ToString()));
                    return;
                }

                // Reached only when no future was obtained. It still signs out, then reports "Can
                // not get auth token".
                try
                {
                    await SignOut(oneTapClient);
                }
                catch (System.ObjectDisposedException disposeEx)
                {
                    _logger.Warn(disposeEx, string.Format("CTXM-10202 ObjectDisposedException cancelled| isDisposed: {0}", new object[]{_isDisposed}));
                    TrySetErrorResult(new Common.Domain.Connection.Error("ObjectDisposedException", disposeEx.ToString()));
                }

                // If the catch above already reported ObjectDisposedException, this call has no
                // effect because the task is settled.
                TrySetErrorResult(new Common.Domain.Connection.Error("Can not get auth token"));
            }
        }

        /// <summary>
        /// Returns null when the account's Java peer is invalid or there is no account manager. An
        /// empty account name or type is only logged, and the request is still made.
        /// </summary>
        private Android.Accounts.IAccountManagerFuture GetAuthTokenFuture(Android.Accounts.Account account)
        {
            if (!account.PeerReference.IsValid)
            {
                _logger.Warn("CTXM-9699. Account is null. Usually that happens after TRIM MEMORY RunningCritical");
                return null;
            }

            var scope = GetScope();
            var uiActivity = _uiThreadMainActivityProvider.MainActivity;
            if (uiActivity == null)
            {
                TrySetErrorResult(new Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.MainActivityAbsentError());
            }

            var accountManager = AccountManager.Get(Android.App.Application.Context);
            if (accountManager == null)
            {
                return null;
            }

            if (Core.Framework.Extension.Extensions.StringExtensions.IsNullOrEmpty(account.Name))
            {
                _logger.Warn("CTXM-9477. Account name is: '" + Core.Framework.Extension.Extensions.ToStringExtensions.ToStringOrNullValue(account.Name, "<NULL>") + "'");
            }

            if (Core.Framework.Extension.Extensions.StringExtensions.IsNullOrEmpty(account.Type))
            {
                _logger.Warn("CTXM-9477. Account type is: '" + Core.Framework.Extension.Extensions.ToStringExtensions.ToStringOrNullValue(account.Type, "<NULL>") + "'");
            }

            // Passing an activity lets the account manager start any needed consent screen itself.
            // With no callback, the result is read from the returned future.
            return accountManager.GetAuthToken(account, scope, (Android.OS.Bundle)null, (Android.App.Activity)uiActivity, (Android.Accounts.IAccountManagerCallback)null, (Android.OS.Handler)null);
        }

        /// <summary>
        /// Produces "oauth2:profile email", the auth token type the account manager expects for
        /// OAuth2 scopes.
        /// </summary>
        private static string GetScope()
        {
            string[] scopesArray = new string[]{"profile", "email"};
            return "oauth2:" + string.Join(" ", scopesArray);
        }

        /// <summary>
        /// Signs out through whichever client performed the sign-in, as chosen by _useOneTap.
        /// </summary>
        private async System.Threading.Tasks.Task SignOut(Android.Gms.Auth.Api.Identity.ISignInClient oneTapClient)
        {
            if (_useOneTap)
            {
                _logger.Info(string.Format("_oneTapClient.SignOut()| isDisposed: {0}", new object[]{_isDisposed}));
                await oneTapClient?.SignOut();
                return;
            }

            _logger.Info(string.Format("CTXM-10202 googleApiClient.SignOutAsync()| isDisposed: {0}", new object[]{_isDisposed}));
            await _googleApiClient.SignOutAsync();
        }

        /// <summary>
        /// Uses the translated Google status when one is present, otherwise a plain
        /// RequestCanceledError.
        /// </summary>
        private void ProcessCanceledActivityResult(Android.OS.BaseBundle extras)
        {
            if (!TryGetErrorMessageFromStatus(extras, out var error))
            {
                error = new Common.Domain.CId.ThirdPartyAuthentication.RequestCanceledError();
            }

            TrySetErrorResult(error);
        }

        /// <summary>
        /// Succeeds only when the bundle holds a Statuses object under "googleSignInStatus". Its
        /// status code is mapped by ResultCodeToErrorTranslator.
        /// </summary>
        private static bool TryGetErrorMessageFromStatus(Android.OS.BaseBundle bundle, [System.Diagnostics.CodeAnalysis.NotNullWhenAttribute(true)] out Common.Domain.Connection.Error error)
        {
            error = null;
            if (!(bundle.ContainsKey("googleSignInStatus")))
            {
                return false;
            }

            var serverResult = (bundle.Get(("googleSignInStatus"))) as Android.Gms.Common.Apis.Statuses;
            if (serverResult == null)
            {
                return false;
            }

            error = Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google.ResultCodeToErrorTranslator.Translate(serverResult.StatusCode);
            return true;
        }

        private void TrySetResult(Common.Domain.CId.ThirdPartyAuthentication.RequestExternalTokenResult result)
        {
            _taskCompletionSource.TrySetResult(result);
        }

        /// <summary>
        /// Failure is expressed as a non-success result with a null token, never as a faulted task.
        /// </summary>
        private void TrySetErrorResult(Common.Domain.Connection.Error error)
        {
            TrySetResult(new Common.Domain.CId.ThirdPartyAuthentication.RequestExternalTokenResult(false, (string)null, error));
        }

        /// <summary>
        /// Must run on the UI thread. It disposes the fallback client if one was created but does
        /// not complete the task, so a pending Task stays pending. The _isDisposed flag only feeds
        /// log messages.
        /// </summary>
        public void Dispose()
        {
            Core.Framework.Extension.Threading.Asserts.ThreadAssert.IsUI();
            _isDisposed = true;
            _googleApiClient?.Dispose();
            _logger.Info("CTXM-10202 _googleApiClient Disposed.");
        }
    }
}
