/*
 * Receives StrictMode thread violations and drops any that have no stack trace or whose text
 * contains an ignored entry. The rest are logged as warnings, and a message box with the violation
 * text is shown once the main thread is initialized.
 */
using System;
using System.Linq;
using static Android.OS.StrictMode;
using static Android.OS.Build;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Mobile.ViewModels.Services.Dialogs;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;

public class UIThreadPolicyViolationListener : Java.Lang.Object, IOnThreadViolationListener
{
    /// <summary>
    /// Each entry is matched as a substring of the violation's ToString text.
    /// </summary>
    private static readonly string[] _ignoredMessages =
    {
        @"com.segment.analytics.SegmentIntegration"
    };

    /// <summary>
    /// A logger is requested from the factory on every access rather than cached.
    /// </summary>
    private static ILogger Logger => LoggerFactory.GetClassLogger("UIThreadPolicyViolationListener");

    public void OnThreadViolation(Android.OS.Strictmode.Violation? v)
    {
        if (v == null || v.StackTrace == null) return;

        var violationMessage = v.ToString();

        if (_ignoredMessages.Any(violationMessage.Contains)) return;

        LogAndSendToCBraltar(v);

        ShowDialog(violationMessage);
    }

    private static void ShowDialog(string message)
    {
        // The message-box task isn't awaited, so the listener returns right after scheduling it.
        Resolver.Instance.ExecuteInMainThreadWhenInitialized(() => { Resolver.Instance.Resolve<IDialogService>().ShowMessageBoxAsync("UI thread policy violation Detected", "Error was sent to cBraltar:\n" + message, OK, PublicCancellationToken.None); }, PublicCancellationToken.None);
    }

    private static void LogAndSendToCBraltar(Android.OS.Strictmode.Violation v)
    {
        Logger.Warn(v);
    }
}
