// Stand-in for Google Play services sign-in: Android.Gms.Auth.Api.Identity (one-tap sign-in) and
// Android.Gms.Auth.Api.SignIn (Google sign-in client), and Android.Gms.Common.Apis.Statuses.
// This host has no Play services: one-tap sign-in fails with an ApiException (API unavailable), the classic sign-in
// screen cannot be shown (its activity comes back cancelled) and an intent without a signed-in account gives a failed task.
using System;
using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Runtime;

namespace Android.Gms.Common.Apis
{
	/// <summary>A Play services status (Xamarin's name for com.google.android.gms.common.api.Status).</summary>
	public class Statuses : Java.Lang.Object
	{
		public Statuses(int statusCode) { StatusCode = statusCode; }
		public int StatusCode { get; }
	}
}

namespace Android.Gms.Auth.Api.Identity
{
	public static class Identity
	{
		public static ISignInClient GetSignInClient(Activity activity) => new SignInClient();
		public static ISignInClient GetSignInClient(Context context) => new SignInClient();
	}

	public interface ISignInClient : IJavaObject, IDisposable
	{
		Android.Gms.Tasks.Task BeginSignIn(BeginSignInRequest signInRequest);
		SignInCredential GetSignInCredentialFromIntent(Intent data);
		Android.Gms.Tasks.Task SignOut();
	}

	sealed class SignInClient : Java.Lang.Object, ISignInClient
	{
		/// <summary>Status code 17: the API is not available on this device.</summary>
		public Android.Gms.Tasks.Task BeginSignIn(BeginSignInRequest signInRequest) => Android.Gms.Tasks.Task.FromException(new ApiException(new Status(17, "API_NOT_CONNECTED")));
		/// <summary>
		/// Throws for every intent, whatever it carries. The library returns the credential that
		/// the one-tap screen put in the intent and throws only when there is none.
		/// </summary>
		public SignInCredential GetSignInCredentialFromIntent(Intent data) => throw new ApiException(new Status(10, "DEVELOPER_ERROR: no credential in the intent"));
		/// <summary>
		/// Completes at once with a null result and clears nothing, since this client never holds a
		/// signed-in user.
		/// </summary>
		public Android.Gms.Tasks.Task SignOut() => Android.Gms.Tasks.Task.FromResult(null);
	}

	public class SignInCredential : Java.Lang.Object
	{
		public SignInCredential(string id) { Id = id; }
		public string Id { get; }
	}

	public class BeginSignInResult : Java.Lang.Object
	{
		public BeginSignInResult(PendingIntent pendingIntent) { PendingIntent = pendingIntent; }
		public PendingIntent PendingIntent { get; }
	}

	public class BeginSignInRequest : Java.Lang.Object
	{
		BeginSignInRequest(GoogleIdTokenRequestOptions options, bool autoSelect) { GoogleIdTokenRequestOptionsValue = options; IsAutoSelectEnabled = autoSelect; }
		public GoogleIdTokenRequestOptions GoogleIdTokenRequestOptionsValue { get; }
		public bool IsAutoSelectEnabled { get; }

		public class Builder : Java.Lang.Object
		{
			GoogleIdTokenRequestOptions options; bool autoSelect;
			public Builder SetGoogleIdTokenRequestOptions(GoogleIdTokenRequestOptions googleIdTokenRequestOptions) { options = googleIdTokenRequestOptions; return this; }
			public Builder SetAutoSelectEnabled(bool enabled) { autoSelect = enabled; return this; }
			public BeginSignInRequest Build() => new BeginSignInRequest(options, autoSelect);
		}

		public class GoogleIdTokenRequestOptions : Java.Lang.Object
		{
			GoogleIdTokenRequestOptions(bool supported, string serverClientId) { IsSupported = supported; ServerClientId = serverClientId; }
			public bool IsSupported { get; }
			public string ServerClientId { get; }

			public class Builder : Java.Lang.Object
			{
				bool supported; string serverClientId;
				public Builder SetSupported(bool value) { supported = value; return this; }
				public Builder SetServerClientId(string value) { serverClientId = value; return this; }
				public GoogleIdTokenRequestOptions Build() => new GoogleIdTokenRequestOptions(supported, serverClientId);
			}
		}
	}
}

namespace Android.Gms.Auth.Api.SignIn
{
	public class GoogleSignInOptions : Java.Lang.Object
	{
		GoogleSignInOptions(bool requestEmail) { IsEmailRequested = requestEmail; }
		public static GoogleSignInOptions DefaultSignIn { get; } = new GoogleSignInOptions(false);
		public bool IsEmailRequested { get; }

		public class Builder : Java.Lang.Object
		{
			bool email;
			public Builder(GoogleSignInOptions options) { email = options.IsEmailRequested; }
			public Builder RequestEmail() { email = true; return this; }
			public GoogleSignInOptions Build() => new GoogleSignInOptions(email);
		}
	}

	public class GoogleSignInAccount : Java.Lang.Object
	{
		public GoogleSignInAccount(Android.Accounts.Account account) { Account = account; }
		public Android.Accounts.Account Account { get; }
	}

	public class GoogleSignInClient : Java.Lang.Object
	{
		internal GoogleSignInClient(GoogleSignInOptions options) { Options = options; }
		public GoogleSignInOptions Options { get; }
		/// <summary>The intent of Play services' sign-in screen.</summary>
		public Intent SignInIntent => new Intent("com.google.android.gms.auth.GOOGLE_SIGN_IN");
		/// <summary>
		/// Finishes at once without signing anyone out. The library's sign-out clears the account
		/// that Play services remembers for the app.
		/// </summary>
		public System.Threading.Tasks.Task SignOutAsync() => System.Threading.Tasks.Task.CompletedTask;
	}

	public static class GoogleSignIn
	{
		public static GoogleSignInClient GetClient(Context context, GoogleSignInOptions options) => new GoogleSignInClient(options);

		/// <summary>The account the sign-in screen put in its result; an intent without one gives a task failed with SIGN_IN_FAILED.</summary>
		public static Android.Gms.Tasks.Task GetSignedInAccountFromIntent(Intent data) =>
			data?.Extras?.Get("googleSignInAccount") is GoogleSignInAccount account
				? Android.Gms.Tasks.Task.FromResult(account)
				: Android.Gms.Tasks.Task.FromException(new ApiException(new Status(12500, "SIGN_IN_FAILED")));
	}
}
