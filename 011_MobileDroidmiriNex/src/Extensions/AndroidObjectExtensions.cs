using System;
using Android.Runtime;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Extensions;

// Workaround for Xamarin.Android bug. "Weak target is garbage" (target has been GCed by Android).
public static class AndroidObjectExtensions
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AndroidObjectExtensions");
        
    /// <summary>
    /// Returns true only when the object wraps a Java peer whose handle is zero; plain managed
    /// objects always return false, so callers can skip work on a peer Android has already
    /// collected.
    /// </summary>
    public static bool IsDisposedByAndroid(this object target)
    {
        if (target is IJavaObject javaObject && javaObject.Handle == IntPtr.Zero)
        {
            _logger.Warn($"Weak Target has been GCed by Android {javaObject.GetType().Name}");
            return true;
        }

        return false;
    }
}
