/*
 * Reacts to StrictMode VM violations by logging them and telling the user. Each violation's
 * message is logged at info level, followed by an error entry. A message box titled Leak Detected
 * is then queued to show on the main thread once the resolver is initialized.
 */
using System;
using Android.OS;
using Android.OS.Strictmode;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Action = System.Action;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
	public class MainActivityLeakDetectedListener : Java.Lang.Object, StrictMode.IOnVmViolationListener
	{
		/// <summary>
		/// The logger is fetched again on each access and is not stored in a field.
		/// </summary>
		private static ILogger Logger => LoggerFactory.GetClassLogger(nameof(MainActivityLeakDetectedListener));

		public void OnVmViolation(Violation v)
		{
			LogAndSendToCBraltar(v.LocalizedMessage);
			ShowDialog(v.LocalizedMessage);
		}

		private static void ShowDialog(string message)
		{
			Resolver.Instance.ExecuteInMainThreadWhenInitialized(() =>
			{
				Resolver.Instance.Resolve<IDialogService>()
					.ShowMessageBoxAsync("Leak Detected", "Error was sent to cBraltar:\n" + message, MobileStrings.OK, PublicCancellationToken.None);
			}, PublicCancellationToken.None);
		}

		private static void LogAndSendToCBraltar(string message)
		{
			// If no logger is returned, the message goes straight to the Android log at debug
			// level under this class's name.
			if (Logger != null)
			{
				Logger.Info(message);
				Logger.Error("Leak detected");
			}
			else
			{
				global::Android.Util.Log.WriteLine(global::Android.Util.LogPriority.Debug, nameof(MainActivityLeakDetectedListener), message);
			}
		}
	}
}
