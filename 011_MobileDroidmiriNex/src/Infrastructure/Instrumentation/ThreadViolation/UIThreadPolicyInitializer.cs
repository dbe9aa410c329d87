/*
 * Turns the StrictMode UI-thread policy on or off whenever the violation settings change. The
 * change is applied on the UI thread, because a thread policy affects only the thread that sets
 * it. The subscription starts in the constructor and ends in Dispose. Nothing is applied until the
 * first change or an explicit Enable or Disable call.
 */
using System;
using static Android.OS.StrictMode;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using VERSION = Android.OS.Build.VERSION;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;

public class UIThreadPolicyInitializer : IDisposable
{
    private readonly IUIThreadPolicyViolationSettingsService _settingsService;
    private readonly IUIThreadExecutor _uiThreadExecutor;

    public UIThreadPolicyInitializer(IUIThreadExecutor uiThreadExecutor, IUIThreadPolicyViolationSettingsService settingsService)
    {
        _settingsService = settingsService;
        _uiThreadExecutor = uiThreadExecutor;

        _settingsService.Changed += OnSettingsChanged;
    }

    private void OnSettingsChanged()
    {
        _uiThreadExecutor.Execute(() =>
        {
            if (_settingsService.IsEnabled)
            {
                Enable();
            }
            else
            {
                Disable();
            }
        });
    }

    public void Enable()
    {
        ThreadAssert.IsUI();

        var builder = new ThreadPolicy.Builder().DetectAll()
            .PermitDiskReads()
            .PenaltyLog();

        // API 29 and later support a penalty listener delivered through the UI executor, which
        // must therefore also be a Java executor, otherwise the cast throws. Older versions flash
        // the screen instead.
        if ((int)VERSION.SdkInt > 28)
            builder.PenaltyListener((Java.Util.Concurrent.IExecutor)_uiThreadExecutor, new UIThreadPolicyViolationListener());
        else
            builder.PenaltyFlashScreen();

        SetThreadPolicy(builder.Build());
    }

    public void Disable()
    {
        ThreadAssert.IsUI();

        SetThreadPolicy(new ThreadPolicy.Builder().PermitAll().Build());
    }

    public void Dispose()
    {
        _settingsService.Changed -= OnSettingsChanged;
    }
}
