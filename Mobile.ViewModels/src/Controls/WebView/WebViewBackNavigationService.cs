using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.WebView
{
    /// <summary>The shown web view tells whether it has pages to go back to.</summary>
    public interface ICanGoBackOnWebViewService
    {
        bool CanGoBack { get; set; }
    }

    /// <summary>Back presses that the shown web view takes (to go back in its history).</summary>
    public interface IWebViewContainerBackPressedEventSource
    {
        event Action BackPressed;
    }

    /// <summary>
    /// Routes the system back press to the shown web view while it can go back; otherwise the
    /// screen itself goes back.
    /// </summary>
    [Export(typeof(ICanGoBackOnWebViewService), typeof(IWebViewContainerBackPressedEventSource), typeof(WebViewBackNavigationService))]
    public sealed class WebViewBackNavigationService : ICanGoBackOnWebViewService, IWebViewContainerBackPressedEventSource
    {
        public bool CanGoBack { get; set; }

        public event Action BackPressed;

        /// <summary>True when the web view took the back press.</summary>
        public bool TryHandleBackPressed()
        {
            if (!CanGoBack || BackPressed == null)
                return false;
            BackPressed();
            return true;
        }
    }
}
