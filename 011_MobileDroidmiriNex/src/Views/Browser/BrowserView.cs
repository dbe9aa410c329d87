/*
 * Hosts a web view whose start page comes from the view model's InitialUrl. Each visited-history
 * URL is pushed back to the model through CurrentWebViewUrl and its change event. While the layout
 * is resumed, the window resizes for the soft keyboard; on pause it switches to pan.
 */
using System;
using System.Linq.Expressions;
using Android.OS;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Browser.Internal;
using JetBrains.Annotations;
using Android.Views;
using Android.Webkit;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Views.WebView;

namespace Mobile.Droid.miriNex.Views.Browser
{
    public class BrowserView : InnerBrowserViewBase<BrowserViewModel>
    {
        private string _currentWebViewUrl;

        [UsedImplicitly]
        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            set
            {
                _currentWebViewUrl = value;
                // Raising the event is what lets the OneWayToSource binding read the new value and
                // push it to the view model.
                CurrentWebViewUrlChanged.Raise();
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<BrowserViewModel>, BrowserViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // OneWayToSource means the view model never writes CurrentWebViewUrl back into this
            // view.
            bindingSet.BindUrl(WebView, model => model.InitialUrl)
                .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentWebViewUrl, BindingMode.OneWayToSource);
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            // AdjustResize shrinks the window when the keyboard opens, so page inputs are not
            // covered.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }
        
        public override void OnPause()
        {
            // Switched to AdjustPan before the base pause runs, so the resize mode does not
            // outlast this screen.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            base.OnPause();
        }

        protected override void OnVisitedHistoryUpdated(string url)
        {
            base.OnVisitedHistoryUpdated(url);
            // The base updates the back state first; then the URL flows to the view model.
            CurrentWebViewUrl = url;
        }

        [UsedImplicitly]
        public event EventHandler CurrentWebViewUrlChanged;
    }
}
