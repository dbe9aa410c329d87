// Stand-in for Xamarin.Essentials' Browser: opens a web page in the device's browser (an ACTION_VIEW intent).
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public enum BrowserLaunchMode { SystemPreferred = 0, External = 1 }

	public class FeatureNotSupportedException : NotSupportedException
	{
		public FeatureNotSupportedException(string message) : base(message) { }
	}

	public static class Browser
	{
		/// <summary>Starts the view intent of the page from the application context; true once it is started.</summary>
		public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
		{
			var intent = new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, global::Android.Net.Uri.Parse(uri));
			intent.SetFlags(global::Android.Content.ActivityFlags.NewTask);
			global::Android.App.Application.Context.StartActivity(intent);
			return Task.FromResult(true);
		}
	}
}
