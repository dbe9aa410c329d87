/*
 * Web-view invite tab for invited traders that keeps its URL in step with the view model and lets
 * the loaded page ask for a fresh URL. A JavaScript bridge registered on the web view raises
 * ShouldRefreshUrl. That event, and every OnStart, asks a resolved requester to update the
 * affiliate signup-and-balance URL. CurrentUrl is bound in both directions and also one way into
 * CurrentWebViewUrl, and the view model can lock horizontal swiping.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges;
using Mobile.ViewModels.Apps.Invite.InvitedTraders;
using Common.Domain.CId.Configurations;
using Core.Binding;
using Core.Binding.Bindings;
using Core.Framework.Extension.Application;
using Core.Binding.BindingContext;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InvitedTraders
{
  public class InvitedTradersTabView : InviteBaseWebViewTabView<IInvitedTradersTabViewModel>
  {
    private readonly IUrlUpdateRequester _urlUpdateRequester = Resolver.Instance.Resolve<IUrlUpdateRequester>();
    private RefreshUrlJavaScriptBridge _refreshUrlJavaScriptBridge;

    protected override void CreateBindings(global::Android.Views.View view, BindingDescriptionSet<BaseFragment<IInvitedTradersTabViewModel>, IInvitedTradersTabViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);
      bindingSet
        .BindProperty(this, v => v.CurrentUrl, vm => vm.CurrentUrl, BindingMode.TwoWay);
      
      bindingSet
        .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, BindingMode.OneWay);

      bindingSet
        .BindProperty(this, v => v.IsHorizontalSwipeLocked, vm => vm.IsHorizontalScrollDisabled, BindingMode.OneWay);
    }
    
    protected override void OnLayoutCreated()
    {
      base.OnLayoutCreated();
      // The bridge is created with the layout, so each new layout gets its own bridge and
      // subscription.
      _refreshUrlJavaScriptBridge = new RefreshUrlJavaScriptBridge();
      _refreshUrlJavaScriptBridge.ShouldRefreshUrl += RequestUrlUpdate;
      // Page scripts reach the bridge under this name to trigger a URL refresh.
      WebView.AddJavascriptInterface(_refreshUrlJavaScriptBridge, "RefreshUrlJavaScriptBridge");
    }

    public override void OnStart()
    {
      base.OnStart();
      // A URL update is requested on every start, not only when the layout is first created.
      RequestUrlUpdate();
    }

    protected override void RequestUrlUpdate()
    {
      _urlUpdateRequester?.RequestUpdate(UrlType.AffiliateSignupAndBalance);
    }

    protected override void OnLayoutDestroy()
    {
      // Guards against a destroy that happens before OnLayoutCreated has created the bridge.
      if (_refreshUrlJavaScriptBridge != null)
      {
        _refreshUrlJavaScriptBridge.ShouldRefreshUrl -= RequestUrlUpdate;
      }
      base.OnLayoutDestroy();
    }
  }
}
