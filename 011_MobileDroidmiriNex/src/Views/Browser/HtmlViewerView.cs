/*
 * Displays a view model's HTML in the web view inherited from the browser base view. After the
 * base bindings are in place, it installs a CommonWebViewClient on that web view and binds the
 * view model's Html property as the page content.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Browser.HtmlViewer;

namespace Mobile.Droid.miriNex.Views.Browser
{
    public class HtmlViewerView : InnerBrowserViewBase<HtmlViewerViewModel>
    {
        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<HtmlViewerViewModel>, HtmlViewerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            this.WebView.SetWebViewClient(new CommonWebViewClient());
            bindingSet.BindHtmlContent(this.WebView, model => model.Html);
        }
    }
}
