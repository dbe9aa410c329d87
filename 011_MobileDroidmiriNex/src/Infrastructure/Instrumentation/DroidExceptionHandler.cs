/*
 * Android layer over the shared mobile exception handler. Initialize routes Android's
 * unhandled-exception raiser into Handle and turns on Crashlytics collection. Reports also go to
 * Crashlytics, tagged with the revision number. Java throwables get an extra formatted warning,
 * and two Android-only exception patterns count as ignorable. When handling finishes, a
 * non-cancelable error dialog is posted to the main thread, and the app is killed once the user
 * dismisses it, or at once if there is no usable activity.
 */
using System;
using Java.Lang;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Services.Dialogs;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Extensions;
using Firebase.Crashlytics;
using Android.Runtime;
using static System.Environment;
using Android.OS;
using AndroidX.AppCompat.App;
using Mobile.Droid.miriNex.Services;
using Common.Domain.Application;
using Common.Domain.Instrumentation;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Infrastructure.Instrumentation;
using Mobile.LocalizedStrings;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Google.Android.Material.Dialog;
using Core.Framework.Extension.Threading.Asserts;
using Exception = System.Exception;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation;

public class DroidExceptionHandler : MobileExceptionHandler
{
    /// <summary>
    /// Both are resolved on first use, so the logger factory and Resolver are consulted only when a
    /// handler path needs them.
    /// </summary>
    private static readonly Lazy<ILogger> _logger = new(() => LoggerFactory.GetClassLogger("DroidExceptionHandler"));
    private static readonly Lazy<IUIThreadMainActivityProvider> _activityProvider = new(() => Resolver.Instance.Resolve<IUIThreadMainActivityProvider>());

    public DroidExceptionHandler(ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService)
        : base(currentDomainUnhandledExceptionService, DroidBuildConfiguration.Instance)
    {
    }

    public override void Initialize()
    {
        base.Initialize();

        // Exceptions raised through the Android runtime are sent into the same Handle path.
        AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentOnUnhandledExceptionRaiser;

        // Enabling collection runs under the startup performance measurement, so its cost shows up
        // in startup timing.
        StartupPerformanceService.Instance.Measure(InitializeCrashlytics);
    }

    private static void InitializeCrashlytics()
    {
        FirebaseCrashlytics.Instance.SetCrashlyticsCollectionEnabled(true);
    }

    protected override void ReportExceptionToOtherCrashSystems(string exceptionId, Exception exception)
    {
        base.ReportExceptionToOtherCrashSystems(exceptionId, exception);

        var crashlytics = FirebaseCrashlytics.Instance;
        // Set before RecordException so the key is attached to this report.
        crashlytics.SetCustomKey("Revision Number", DroidBuildConfiguration.Instance.RevisionNumber);

        crashlytics.RecordException(Throwable.FromException(exception));
        // Blocks the calling thread for a fixed second after recording, before returning.
        WaitUntilReportWillBeSent();
    }

    protected override bool IsExceptionIgnorable(Exception exception)
    {
        return base.IsExceptionIgnorable(exception) || DroidIgnorableExceptionDetector.IsExceptionIgnorable(exception);
    }

    private static void WaitUntilReportWillBeSent()
    {
        Java.Lang.Thread.Sleep(1000);
    }

    private void AndroidEnvironmentOnUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs raiseThrowableEventArgs)
    {
        Handle(raiseThrowableEventArgs.Exception);
    }

    protected override void ExtraLogIfExceptionIsPlatformSpecific(Exception exception)
    {
        base.ExtraLogIfExceptionIsPlatformSpecific(exception);

        // Only Java throwables get the formatted warning; purely managed exceptions return here.
        if (exception is not Throwable javaException) return;

        var formattedException = JavaExceptionFormatter.Format(javaException);
        _logger.Value.Warn(formattedException);
    }

    protected override void OnHandleFinished()
    {
        // The app is killed only when the dialog path ends: OK pressed, no usable activity, or the
        // dialog failed to show.
        ShowErrorDialog(KillApplication);
    }

    private static void ShowErrorDialog(Action dialogHandler)
    {
        var context = Android.App.Application.SynchronizationContext;
        // Posting to the application's synchronization context runs the dialog on the main looper,
        // whichever thread finished handling.
        context.Post(_ =>
        {
            // A missing, finishing or destroyed activity can't host a dialog, so the handler runs
            // immediately.
            if (_activityProvider.Value.MainActivity is not { } mainActivity || mainActivity.IsFinishing || mainActivity.IsDestroyed)
            {
                dialogHandler();
                return;
            }

            try
            {
                // Not cancelable, so the OK button is the only user path that reaches the handler.
                new MaterialAlertDialogBuilder(mainActivity).SetTitle(MobileStrings.Error_WithExclamationPoint)
                    .SetMessage(MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication)
                    .SetCancelable(false)
                    .SetPositiveButton(MobileStrings.OK, (sender, args) =>
                    {
                        dialogHandler();
                    })
                    .Create()
                    .Show();
            }
            catch (Exception e)
            {
                _logger.Value.Warn(e, "Failed to show exception dialog");
                dialogHandler();
            }
        }, null);
    }

    private static void KillApplication()
    {
        Resolver.Instance.Resolve<IKillApplicationService>().KillApplication();
    }
}
