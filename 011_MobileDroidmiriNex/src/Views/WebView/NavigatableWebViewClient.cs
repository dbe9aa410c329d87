/*
 * WebViewClient subclass that adds nothing, so it keeps the default client behavior.
 */
using Android.Webkit;

namespace Mobile.Droid.miriNex.Views.Webview
{
  public class NavigatableWebViewClient : WebViewClient
  {
  }
}
