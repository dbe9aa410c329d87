/*
 * Lets web pages open a file picker by launching the system chooser from the main activity and
 * returning the chosen file to the WebView. OnShowFileChooser stores the WebView's callback and a
 * one-time request code. OnActivityResult checks for that code, hands the result to the callback
 * and then clears it.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.Webkit;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views.Main;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Droid.miriNex.Views.WebView
{
    [SuppressMessage("ReSharper", "AsyncVoidLambda")]
    public class FileChooseSupportWebChromeClient : WebChromeClient, IActivityResultsHandler
    {
        private const string AnyFile = "*/*";
        /// <summary>
        /// Null until the first chooser launch, so any activity result that arrives before then is
        /// ignored.
        /// </summary>
        private int? _activityResultSubscriptionNumber;
        private IValueCallback _uploadCallback;

        public void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent intent)
        {
            if (requestCode != _activityResultSubscriptionNumber)
            {
                return;
            }

            if (_uploadCallback == null)
            {
                return;
            }

            Android.Net.Uri[] results = null;

            // Results stay null unless the picker returned OK with a data URI that has a path.
            // Cancel and failure deliver null to the callback, which still ends the WebView's
            // pending file request.
            if (intent != null && resultCode == Result.Ok && intent.Data?.Path != null)
            {
                results = FileChooserParams.ParseResult((int)resultCode, intent);
            }

            _uploadCallback.OnReceiveValue(results);
            _uploadCallback = null;
        }

        public override bool OnShowFileChooser(
            Android.Webkit.WebView webView,
            IValueCallback filePathCallback,
            FileChooserParams fileChooserParams)
        {
            //call super
            base.OnShowFileChooser(webView, filePathCallback, fileChooserParams);

            // Stored before the activity check, and any later launch replaces it.
            _uploadCallback = filePathCallback;

            var contentSelectionIntent = new Intent(Intent.ActionGetContent);
            contentSelectionIntent.AddCategory(Intent.CategoryOpenable);
            contentSelectionIntent.SetType(AnyFile);

            // Without a MainActivity there is nowhere to start the chooser, so false is returned
            // and no request code is registered.
            if (!(Resolver.Instance.Resolve<IUIThreadMainActivityProvider>().MainActivity is MainActivity mainActivity))
            {
                return false;
            }

            // Returning true after this point commits to calling the callback later from
            // OnActivityResult.
            _activityResultSubscriptionNumber =
                ActivityResultsService.Instance.RegisterOneTimeHandler(this);

            var chooserIntent = Intent.CreateChooser(contentSelectionIntent, string.Empty);
            mainActivity.StartActivityForResult(chooserIntent, _activityResultSubscriptionNumber.Value);

            return true;
        }
    }
}
