// Stand-in for Google Play services (Android.Gms), Firebase Dynamic Links, Lottie (Com.Airbnb.Lottie)
// and Play services sign-in status names.
// This host has no Play services: availability answers ServiceMissing.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Gms.Common
{
	public static class ConnectionResult
	{
		public const int Success = 0, ServiceMissing = 1;
	}

	public class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
		public virtual int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.ServiceMissing;
	}
}

namespace Android.Gms.Tasks
{
	public interface IOnSuccessListener : IJavaObject { void OnSuccess(Java.Lang.Object result); }
}

namespace Firebase.DynamicLinks
{
	public class PendingDynamicLinkData : Java.Lang.Object
	{
		public PendingDynamicLinkData(Android.Net.Uri link) { Link = link; }
		public Android.Net.Uri Link { get; }
	}
}

namespace Com.Airbnb.Lottie
{
	/// <summary>An animation view that keeps its play state and progress; it draws no frames.</summary>
	[Register("com/airbnb/lottie/LottieAnimationView", DoNotGenerateAcw = true)]
	public class LottieAnimationView : AndroidX.AppCompat.Widget.AppCompatImageView
	{
		public LottieAnimationView(Context context) : base(context) { }
		public LottieAnimationView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected LottieAnimationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public bool IsAnimating { get; private set; }
		public int RepeatCount { get; set; }
		public string AnimationName { get; private set; }
		public void SetAnimation(string assetName) => AnimationName = assetName;
		public void SetAnimation(int rawRes) => AnimationName = Context.Resources.GetResourceEntryName(rawRes);
		public float Progress { get; set; }
		public void PlayAnimation() => IsAnimating = true;
		public void CancelAnimation() => IsAnimating = false;
	}
}

namespace Android.Gms.Auth.Api.SignIn
{
	public static class GoogleSignInStatusCodes
	{
		/// <summary>The name of a sign-in status code, as the Play services client spells it.</summary>
		public static string GetStatusCodeString(int statusCode) => statusCode switch
		{
			12500 => "SIGN_IN_FAILED",
			12501 => "SIGN_IN_CANCELLED",
			12502 => "SIGN_IN_CURRENTLY_IN_PROGRESS",
			_ => $"unknown status code: {statusCode}"
		};
	}
}
