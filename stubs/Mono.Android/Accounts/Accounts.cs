// Stand-in for Mono.Android's Android.Accounts (the device's account manager) and Java.Util.Concurrent.TimeUnit.
// The host has no accounts and no authenticators: a token request fails as Android fails one for an account type that no
// installed app authenticates.
using System;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.Accounts
{
	public class Account : Java.Lang.Object
	{
		public Account(string name, string type) { Name = name; Type = type; }
		public string Name { get; }
		public string Type { get; }
	}

	public interface IAccountManagerCallback : IJavaObject { void Run(IAccountManagerFuture future); }

	/// <summary>The pending result of an account manager request.</summary>
	public interface IAccountManagerFuture : IJavaObject
	{
		bool IsDone { get; }
		Java.Lang.Object GetResult(long timeout, Java.Util.Concurrent.TimeUnit unit);
	}

	public static class AccountManagerFutureExtensions
	{
		public static Task<Java.Lang.Object> GetResultAsync(this IAccountManagerFuture future, long timeout, Java.Util.Concurrent.TimeUnit unit) =>
			Task.Run(() => future.GetResult(timeout, unit));
	}

	public class OperationCanceledException : Java.Lang.Exception { public OperationCanceledException(string message) : base(message) { } }
	public class AuthenticatorException : Java.Lang.Exception { public AuthenticatorException(string message) : base(message) { } }

	public class AccountManager : Java.Lang.Object
	{
		static readonly AccountManager device = new AccountManager();
		public static AccountManager Get(Android.Content.Context context) => device;

		/// <summary>No authenticator is installed for any account type: the future fails with AuthenticatorException.</summary>
		public IAccountManagerFuture GetAuthToken(Account account, string authTokenType, Android.OS.Bundle options, Android.App.Activity activity,
			IAccountManagerCallback callback, Android.OS.Handler handler)
		{
			var future = new FailedFuture(new AuthenticatorException($"bind failure: no authenticator for type {account?.Type}"));
			if (callback != null) (handler ?? new Android.OS.Handler(Android.OS.Looper.MainLooper)).Post(() => callback.Run(future));
			return future;
		}

		sealed class FailedFuture : Java.Lang.Object, IAccountManagerFuture
		{
			readonly Java.Lang.Exception error;
			public FailedFuture(Java.Lang.Exception error) { this.error = error; }
			public bool IsDone => true;
			public Java.Lang.Object GetResult(long timeout, Java.Util.Concurrent.TimeUnit unit) => throw error;
		}
	}
}

namespace Java.Util.Concurrent
{
	public sealed class TimeUnit : Java.Lang.Object
	{
		readonly long nanos;
		TimeUnit(long nanos) { this.nanos = nanos; }
		public static TimeUnit Milliseconds { get; } = new TimeUnit(1_000_000);
		public static TimeUnit Seconds { get; } = new TimeUnit(1_000_000_000);
		public static TimeUnit Minutes { get; } = new TimeUnit(60_000_000_000);
		public long ToMillis(long duration) => duration * nanos / 1_000_000;
	}
}
