/*
 * Formats WebView requests, responses and errors as single log strings. A null argument prints
 * "null", and the private helpers render headers as key:value pairs and give the redirect flag
 * safely.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Webkit;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Extensions;

public static class WebClientExtensions
{
    /// <summary>
    /// The request URL uses ToStringOrNullValue, while the method and the frame flag are printed as
    /// they are.
    /// </summary>
    public static string FormatForLog(this IWebResourceRequest request)
    {
        if (request == null)
            return "null";

        return string.Join(", ",
            request.Url?.ToStringOrNullValue(),
            "IsForMainFrame: " + request.IsForMainFrame,
            request.Method,
            "headers: {" + FormatDictionary(request.RequestHeaders) + "}",
            "IsRedirect: " + GetIsRedirect(request));
    }

    private static string GetIsRedirect(IWebResourceRequest request)
    {
        // IsRedirect is read only on API level 24 (N) and later. On earlier levels, and when
        // reading it throws, the text is "unknown".
        if (Build.VERSION.SdkInt < BuildVersionCodes.N)
            return "unknown";

        try
        {
            return request.IsRedirect.ToString();
        }
        catch (System.Exception)
        {
            return "unknown";
        }
    }

    private static string FormatDictionary(IDictionary<string, string> dictionary)
    {
        // Each header renders as key:value, joined by ", ". A null value is rendered through
        // ToStringOrNullValue.
        return dictionary.Select(
            kvp =>
                kvp.Key + ":" +
                kvp.Value.ToStringOrNullValue())
            .JoinToString(", ");
    }

    public static string FormatForLog(this WebResourceResponse response)
    {
        if (response == null)
            return "null";

        // Response headers can be null, and are then printed as "null" instead of being formatted.
        return string.Join(", ",
            "statusCode: " + response.StatusCode,
            "mimeType: " + response.MimeType,
            "encoding: " + response.Encoding,
            "reasonPhase: " + response.ReasonPhrase,
            "headers: {" + (response.ResponseHeaders == null ? "null" : FormatDictionary(response.ResponseHeaders)) + "}");
    }

    public static string FormatForLog(this WebResourceError error)
    {
        if (error == null)
            return "null";

        // Only the error code and description are logged.
        return $"ErrorCode: {error.ErrorCode}, Description: {error.Description}";
    }
}
