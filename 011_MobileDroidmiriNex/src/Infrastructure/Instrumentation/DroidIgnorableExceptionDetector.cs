/*
 * Classifies two Android exceptions as ignorable by their text: a Java RuntimeException that
 * mentions a missing WebView or an undeliverable broadcast. Any other exception type is never
 * ignorable here.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Java.Lang;
using Exception = System.Exception;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation;

public class DroidIgnorableExceptionDetector
{
    public static bool IsExceptionIgnorable(Exception exception)
    {
        return IsExpectedWebViewException(exception) || IsExpectedCantDeliverBroadcastException(exception);
    }

    private static bool IsExpectedCantDeliverBroadcastException(Exception exception)
    {
        // Lowercasing first makes this match case-insensitive, so "Can't deliver broadcast" also
        // matches.
        return exception is RuntimeException runtimeException && runtimeException.ToString().ToLower().Contains("can't deliver broadcast", StringComparison.InvariantCulture);
    }

    private static bool IsExpectedWebViewException(Exception exception)
    {
        // Here the text must match with exact case.
        return exception is RuntimeException runtimeException &&
               runtimeException.ToString().Contains("No WebView installed");
    }
}
